/*
 * Binds a gift display form: bill code and name labels, a check box, a grid with a multi-select
 * column, total and gift-type labels, and one confirm button. The grid's Enter key, the column's
 * Change event and the button's Click are routed to the form's BuyOverHandselGifShowAction.
 */
using CarpaClient.PromoForBill;
namespace SelneFen.PromoForBill
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class BuyOverHandselGifShowForm : Form
    {
        
        internal TextLabel BillCode;
        
        internal TextLabel FullName;

        internal CheckBox AccumulatedProfits;

        internal XWGrid grid;

        internal TextLabel TotalMoney;

        internal TextLabel lblGiftsType;

        internal TextLabel GiftsType;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.BillCode= this.GetControl<TextLabel>("BillCode");

            this.FullName= this.GetControl<TextLabel>("FullName");

            this.AccumulatedProfits= this.GetControl<CheckBox>("AccumulatedProfits");

            this.grid= this.GetControl<XWGrid>("grid");
            // The multi-select column is fetched by its own name, just like a top-level control,
            // and is held only in this local.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");

            this.TotalMoney= this.GetControl<TextLabel>("TotalMoney");

            this.lblGiftsType= this.GetControl<TextLabel>("lblGiftsType");

            this.GiftsType= this.GetControl<TextLabel>("GiftsType");
            Button __button1 = this.GetControl<Button>("__button1");
            BuyOverHandselGifShowAction action = ((BuyOverHandselGifShowAction)(this.Action));

            // RowEnterPress gives doRowEnterPress CancelEventArgs, whose Cancel flag it can set.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            // The column's Change uses ColumnChangeEventArgs instead of plain EventArgs, so
            // doCheckedChange gets a typed argument for each check change.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckedChange);
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
