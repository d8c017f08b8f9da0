/*
 * A GraspSelector preset to store the "mtypeid" field and display "mfullname", with type name "m";
 * Initialize calls the base first and then sets these defaults.
 */
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Tc;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using GraspControls;
using Galbenia.Windows.Common;

namespace CarpaClient.Selector
{
    public class MtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "mtypeid";
            DefaultDisplayField = "mfullname";
        }
        protected override string GetTypeName()
        {
            return "m";
        }
    }
}
