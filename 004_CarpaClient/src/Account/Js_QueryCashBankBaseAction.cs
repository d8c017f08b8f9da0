/*
 * Drives a cash and bank query page: it loads the form layout from a gaml resource, refreshes
 * formula columns once on start, and handles the page's buttons. The format and zero toggles each
 * flip a 0/1 flag and reload data. The format toggle passes its flag through PageParams and
 * refreshes the whole form. The zero toggle passes its flag straight to the grid pager.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.Account
{
	public class Js_QueryCashBankBaseAction : PageAction<Js_QueryCashBankBaseForm, Js_QueryCashBankBaseServiceProxy>
    {
        public Js_QueryCashBankBaseAction(Js_QueryCashBankBaseForm form)
            : base(form)
        {
        }

        public Js_QueryCashBankBaseAction()
        {
        }

        protected override Js_QueryCashBankBaseForm CreateForm()
        {
            return GamlReader.LoadForm<Js_QueryCashBankBaseForm>("Account/Js_QueryCashBankBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //覆芍小计加载时刷新一次公式列
            this.Form.grid.RefreshExpressionColumns();
        }

        public void doFormat(object sender, EventArgs e)
        {
            // Format switching is refused unless the grid is in its normal state, so it never
            // happens while the grid is grouped or merged.
            if (Form.grid.XWGridState != XWGridState.Normal)
            {
                MessageBox.Show("当前为分组、合并状态下，禁止格式切换");
                return;
            }
            // A null input becomes an empty string. Only "0" maps to format 1; any other value,
            // empty included, maps to 0.
            string value = this.Form.FormatHInput.Value == null ? string.Empty : this.Form.FormatHInput.Value.ToString();
            IHashObject hash = new HashObject();
            // These three id columns are visible only while Form.Refresh runs and are hidden again
            // right after it.
            Form.grid.Columns["btypeid"].IsVisible = true;
            Form.grid.Columns["etypeid"].IsVisible = true;
            Form.grid.Columns["atypeid"].IsVisible = true;
            Form.PageParams["format"] = value == "0" ? 1 : 0;
            // Carries the current zero filter into the reload so a format switch keeps it.
            Form.PageParams["showZero"] = Form.ShowZero.Value;
            Form.Refresh();
            Form.grid.Columns["btypeid"].IsVisible = false;
            Form.grid.Columns["etypeid"].IsVisible = false;
            Form.grid.Columns["atypeid"].IsVisible = false;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler showBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            showBillTraveler.ShowBill(Form.grid, 0);
        }

        public void doShowZero(object sender, EventArgs e)
        {
            object value = this.Form.ShowZero.Value;
            IHashObject ihash = new HashObject();
            // "0" switches to 1 and anything else switches to 0. The stored value, the button
            // caption and the pager request are updated together.
            if (value.ToString() == "0")
            {
                ihash["showZero"] = 1;
                Form.ShowZero.Value = 1;
                Form.btnShowZero.Text = "显示实收、实付为零";
                Form.grid.Pager.Refresh(ihash);
            }
            else
            {
                ihash["showZero"] = 0;
                Form.ShowZero.Value = 0;
                Form.btnShowZero.Text = "不显示实收、实付为零";
                Form.grid.Pager.Refresh(ihash);
            }
        }

        public void doInput(object sender, EventArgs e)
        {
            // A new condition-input action is created on each click and shown modally.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(QueryCashBankConditionInputAction));
            action.ExecuteModal();
        }
    }
}
