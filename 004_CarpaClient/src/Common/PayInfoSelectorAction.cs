/*
 * Picks a payment account from a paged grid, filtered by the branch and payment type held in the
 * form's fields. When paytype is "2", Initialize relabels the title, the search caption and the
 * usercode and fullname columns. doFilter reloads the grid with filter, stypeid and paytype.
 * Enter, double-click and confirm all end in doConfirm, which stores the selected row in
 * ReturnRowData and closes the form with DoOk.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.ComponentModel;

namespace CarpaClient.Common
{
    public class PayInfoSelectorAction : ReportBasePager<PayInfoSelectorForm, PayInfoSelectorServiceProxy>
    {
        private IHashObject returnrowdata = new HashObject();
        public IHashObject ReturnRowData { get { return returnrowdata; } }
        public override void Initialize()
        {
            base.Initialize();
            // The result is reset here and in doFilter, so a row chosen before a refilter is not
            // handed back.
            returnrowdata = new HashObject();
            if (Form.paytype.Value.ToString() == "2")
            {
                Form.Title = "微信账户选择";
                Form.searchtype.Text = "微信账户选择";
                Form.grid.FindColumn("usercode").Caption = "微信编号";
                Form.grid.FindColumn("fullname").Caption = "微信名称";
            }
        }
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            // Enter is cancelled first so that the key only confirms the current row.
            e.Cancel = true;
            doConfirm(sender, e);
        }
        internal void doFilter(object sender, EventArgs e)
        {
            returnrowdata = new HashObject();
            var filter = Convert.ToString(Form.filter.Value);
            IHashObject parms = new HashObject();
            parms["filter"] =filter;
            parms["stypeid"] = Form.stypeid.Value.ToString();
            parms["paytype"] = Form.paytype.Value.ToString();
            Form.grid.Pager.Refresh(parms);
       }

        public void doConfirm(object sender, EventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            // With no selection the method returns quietly and the form stays open.
            if (rowdata == null)
                return;
            returnrowdata = rowdata;
            // A selected row that carries no fields raises this error instead of closing the form.
            UIUtils.CheckError(returnrowdata.Count == 0, "请选择支付账户！");
            Form.DoOk();
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doConfirm(sender, e);
        }

        #region ToBeAdded Methods and Constructors

        public PayInfoSelectorAction(PayInfoSelectorForm form)
            : base(form)
        {
        }
        public PayInfoSelectorAction()
        {
        }

        #endregion
        protected override PayInfoSelectorForm CreateForm()
        {
            return (PayInfoSelectorForm)GamlReader.LoadForm<PayInfoSelectorForm>("Common/PayInfoSelector.gaml");
        }
    }
}
