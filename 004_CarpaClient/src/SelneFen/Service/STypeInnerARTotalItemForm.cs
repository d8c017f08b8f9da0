/*
 * Binds a small entry form to STypeInnerARTotalItemAction: a label, a selector, a number editor
 * and two buttons are fetched, and only btnOK is subscribed, to btnOKClick.
 */
using CarpaClient.Service;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.Service
{
    /// <summary>
    /// 客户往来融合
    /// </summary>
    public class STypeInnerARTotalItemForm : Form
    {
        internal Label repName;
        
        internal XWSelectorEdit stype;
        
        internal NumberEdit point;
        
        internal Button btnOK;
        
        /// <summary>
        /// btnClose is fetched into a field, but no handler is attached to it in this method.
        /// </summary>
        internal CloseButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.repName = base.GetControl<Label>("repName");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.point = base.GetControl<NumberEdit>("point");
            this.btnOK = base.GetControl<Button>("btnOK");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            STypeInnerARTotalItemAction __act;
            // The cast fails with InvalidCastException for any other action type, leaving btnOK
            // unwired.
            __act = ((STypeInnerARTotalItemAction)(this.Action));
            this.btnOK.Click += new System.EventHandler(__act.btnOKClick);
        }
    }
}
