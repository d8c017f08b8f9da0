using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.PromoForBill
{
    // <summary>
    // 满额赠商品查询
    // </summary>
    public class EnoughGiftShowForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.TextLabel BillCode;
        internal Galbenia.Windows.Controls.TextLabel FullName;
        internal Galbenia.Windows.Controls.TextLabel CalculateStyle;
        internal Galbenia.Windows.Controls.TextLabel GiftsType;
        internal Galbenia.Windows.Controls.CheckBox AccumulatedProfits;
        internal Galbenia.Windows.Controls.XWGrid grid;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.BillCode = GetControl<Galbenia.Windows.Controls.TextLabel>("BillCode");
            this.FullName = GetControl<Galbenia.Windows.Controls.TextLabel>("FullName");
            this.CalculateStyle = GetControl<Galbenia.Windows.Controls.TextLabel>("CalculateStyle");
            this.GiftsType = GetControl<Galbenia.Windows.Controls.TextLabel>("GiftsType");
            this.AccumulatedProfits = GetControl<Galbenia.Windows.Controls.CheckBox>("AccumulatedProfits");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
    
            // cast action
            EnoughGiftShowAction realAction = (EnoughGiftShowAction) this.Action;
            
            // attach events
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(realAction.doRowEnterPress);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(realAction.doCheckedChange);
            button1.Click += new System.EventHandler(realAction.doConfirm);
        }
        #endregion
    }

}
