/*
 * Stores the template-type radio list in a field and routes an unnamed button's Click to doOk on
 * the form's ImportTemplateAction.
 */
using CarpaClient.ImportOCX;
namespace SelneFen.ImportOCX
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class ImportTemplateForm : Form
    {
        
        internal RadioButtonList TemplateType;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.TemplateType= this.GetControl<RadioButtonList>("TemplateType");
            // The button stays a local, so after this method only its Click subscription refers to
            // it.
            Button __button1 = this.GetControl<Button>("__button1");
            ImportTemplateAction action = ((ImportTemplateAction)(this.Action));

            __button1.Click += new System.EventHandler(action.doOk);
        }
    }
}
