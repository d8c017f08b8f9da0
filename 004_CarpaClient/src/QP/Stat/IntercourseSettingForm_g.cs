/*
 * Binds an edit form with a baseinfo panel, btype and stype selectors and a limitday number
 * editor, sending the OK click to IntercourseSettingEditAction.doOk. The class declared here is
 * IntercourseSettingEditForm, and it casts Action to IntercourseSettingEditAction, so it must be
 * paired with that action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.QP.Stat
{
    public class IntercourseSettingEditForm :Form
    {        
        internal  VPanel baseinfo;
        internal  XWSelectorEdit btype;
        internal  XWSelectorEdit stype;
        internal  NumberEdit limitday;
        internal  Button btnOk;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.baseinfo = base.GetControl<VPanel>("baseinfo");
            this.btype = base.GetControl<XWSelectorEdit>("btype");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            // This method sets no range or default on limitday.
            this.limitday = base.GetControl<NumberEdit>("limitday");
            this.btnOk = base.GetControl<Button>("btnOk");
            IntercourseSettingEditAction action=(IntercourseSettingEditAction)this.Action;
        
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
