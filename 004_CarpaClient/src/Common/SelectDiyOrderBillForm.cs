/*
 * Binds the controls of a query dialog to fields and sends their events to a
 * SelectDiyOrderBillAction. InitializeAction first looks up each control by its layout name. It
 * then casts the form's Action and attaches handlers to the query button, the grid's row
 * double-click, the bill-show button and the confirm button. The lookups must run before the
 * subscriptions, because each handler is attached through a field that the lookup has just set.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class SelectDiyOrderBillForm : Form
    {
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal XWSelectorEdit etypeFullName;
        internal TextEdit orderid;
        internal Button btnQuery;
        internal TextEdit comment;
        internal HBlock right;
        internal XWGrid grid;
        internal Button billshowbtn;
        internal Button btnConfirm;

        protected override void InitializeAction()
        {
            this.startDate = this.GetControl<DateEdit>("startDate");
            this.endDate = this.GetControl<DateEdit>("endDate");
            this.etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            this.orderid = this.GetControl<TextEdit>("orderid");
            this.btnQuery = this.GetControl<Button>("btnQuery");
            this.comment = this.GetControl<TextEdit>("comment");
            this.right = this.GetControl<HBlock>("right");
            this.grid = this.GetControl<XWGrid>("grid");
            this.billshowbtn = this.GetControl<Button>("billshowbtn");
            this.btnConfirm = this.GetControl<Button>("btnConfirm");
            // This cast throws InvalidCastException if Action is not a SelectDiyOrderBillAction,
            // and in that case none of the handlers below is attached.
            SelectDiyOrderBillAction action = ((SelectDiyOrderBillAction)(this.Action));
            this.btnQuery.Click += new EventHandler(action.SerchBtnClick);
            this.grid.RowDoubleClick += new EventHandler(action.grif_RowDoubleClick);
            this.billshowbtn.Click += new EventHandler(action.ShowBillBtn_Click);
            this.btnConfirm.Click += new EventHandler(action.SureBtn);
        }
    }
}
