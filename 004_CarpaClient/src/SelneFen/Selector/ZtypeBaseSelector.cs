/*
 * Configures a GraspSelector for the "z" type. After base initialization it binds the selected
 * value to ztypeid and shows zfullname, and GetTypeName reports "z".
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
    public class ZtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "ztypeid";
            this.DefaultDisplayField = "zfullname";
        }

        protected override string GetTypeName()
        {
            return "z";
        }
    }
}
