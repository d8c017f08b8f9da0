/*
 * Routes the back edit screen's events to BackEditAction after fetching its hidden field, type
 * drop-down, four number inputs and comment box by name. Only OpTypeID and __button1 have
 * handlers: a type change calls doTypeIdChange and the button calls doOk. The numeric and comment
 * fields are held in fields with no events of their own.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class BackEditForm : Form
    {        
        internal HiddenField hdSubNo;        
        internal DropDownEdit OpTypeID;        
        internal NumberEdit backDays;        
        internal NumberEdit backMaxDays;        
        internal NumberEdit backInRate;        
        internal NumberEdit backOutRate;        
        internal TextEdit Comment;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.hdSubNo = base.GetControl<HiddenField>("hdSubNo");
            this.OpTypeID = base.GetControl<DropDownEdit>("OpTypeID");
            this.backDays = base.GetControl<NumberEdit>("backDays");
            this.backMaxDays = base.GetControl<NumberEdit>("backMaxDays");
            this.backInRate = base.GetControl<NumberEdit>("backInRate");
            this.backOutRate = base.GetControl<NumberEdit>("backOutRate");
            this.Comment = base.GetControl<TextEdit>("Comment");
            Button __button1 = base.GetControl<Button>("__button1");
            // The explicit cast requires this.Action to be a BackEditAction. Otherwise
            // InvalidCastException is thrown before any handler is attached.
            CarpaClient.Service.BackEditAction BackEditAction = (CarpaClient.Service.BackEditAction) this.Action;
            this.OpTypeID.Change += new EventHandler(BackEditAction.doTypeIdChange);
            __button1.Click += new EventHandler(BackEditAction.doOk);
        }
    }
}
