/*
 * Binds the carriage-unit edit form's tab, two text fields and OK button, routing Loaded to
 * CarriageUnitListEditAction.doFormLoaded and the OK click to doSave.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Base
{
    public class CarriageUnitListEditForm : global::Galbenia.Windows.Controls.Form
    {
        internal TabPage infoName;
        internal TextEdit usercode;
 
        internal TextEdit content;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            // This TabPage's name, infoName, is the one doSave looks for when it gives a tab the
            // code 2.
            this.infoName = GetControl<TabPage>("infoName");
            this.usercode = GetControl<TextEdit>("usercode");
         
            this.content = GetControl<TextEdit>("content");
            this.btnOk = GetControl<Button>("btnOk");
            CarriageUnitListEditAction action =
                (CarriageUnitListEditAction)Action;
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            this.btnOk.Click += new System.EventHandler(action.doSave);
        }
    }
}
