/*
 * A selector for "self" type records, which stores the selftypeid of the chosen row and shows its
 * selffullname.
 */
using Galbenia.Serialization;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Selector
{
    public class SelftypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            // The base initialization runs first, so these two defaults override any values it
            // set.
            base.Initialize();
            this.DefaultDataField = "selftypeid";
            this.DefaultDisplayField = "selffullname";
        }

        protected override string GetTypeName()
        {
            // This type name is the one GraspSelector gets through the GetTypeName override.
            return "self";
        }
    }
}
