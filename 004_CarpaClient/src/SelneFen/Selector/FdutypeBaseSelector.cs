/*
 * Configures a GraspSelector for the "fdu" type. After base initialization it binds the selected
 * value to fdutypeid and shows fdufullname, and GetTypeName reports "fdu".
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using SelneFen.Base;
using CarpaClient.Tc;
using SelneFen.Common;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;

namespace SelneFen.Selector
{
    public class FdutypeBaseSelector : GraspSelector
    {        
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "fdutypeid";
            this.DefaultDisplayField = "fdufullname";
        }

        protected override string GetTypeName()
        {
            return "fdu";
        }
    }
}
