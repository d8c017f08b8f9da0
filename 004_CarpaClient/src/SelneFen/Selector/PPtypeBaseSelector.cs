/*
 * Configures a GraspSelector for the "pp" type. After base initialization it binds the selected
 * value to pptypeid and shows ppfullname, and GetTypeName reports "pp".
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
    public class PPtypeBaseSelector : GraspSelector
    {       
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "pptypeid";
            this.DefaultDisplayField = "ppfullname";
        }

        protected override string GetTypeName()
        {
            return "pp";
        }
    }
}
