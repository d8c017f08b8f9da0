/*
 * Configures a GraspSelector for the "xj" type. After base initialization it binds the selected
 * value to xjtypeid and shows xjfullname, and GetTypeName reports "xj".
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
    public class XJtypeBaseSelector : GraspSelector
    {       
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "xjtypeid";
            this.DefaultDisplayField = "xjfullname";
        }

        protected override string GetTypeName()
        {
            return "xj";
        }
    }
}
