/*
 * Provides an account selector dialog over a grid of account rows. Initialize shows the add button
 * according to the permission that matches the "type" parameter, remembers that result in
 * btnAddVisible, and shows balance columns for listed bill types when the server allows it.
 * Double-click or the select button either steps into a row's child accounts or returns the row
 * through ReturnRowData and closes with OK. doFilter refreshes the grid by text and hides the add
 * button while a filter is active.
 */
using System;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    public class AtypeSelectorAction : PageAction<AtypeSelectorForm, AtypeSelectorServiceProxy>
    {
        /// <summary>
        /// Backing field for ReturnRowData; it stays null until a row without children is chosen.
        /// </summary>
        private IHashObject realReturnRowData;

        /// <summary>
        /// 返回选中行的数据
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return realReturnRowData; }
            set { realReturnRowData = value; }
        }
        public override void Initialize()
        {
            base.Initialize();

            // Types not matched below keep the add button hidden; "bank", "zhuan_bank" or a
            // missing type use the bank permission.
            bool visiable = false;
            //添加
            if (this.PageParams.GetValue<string>("type") == "expense")
                visiable = Limit.LIMIT_EXPENSE_BASE_ADDNEW;
            if (this.PageParams.GetValue<string>("type") == "income")
                visiable = Limit.LIMIT_INCOME_BASE_ADDNEW;
            if (this.PageParams.GetValue<string>("type") == "capital")
                visiable = Limit.LIMIT_FIXED_BASE_ADDNEW;
            if (this.PageParams.GetValue<string>("type") == "bank" || this.PageParams.GetValue<string>("type") == "zhuan_bank" || string.IsNullOrEmpty(this.PageParams.GetValue<string>("type")))
                visiable = Limit.LIMIT_BANK_BASE_ADDNEW;
            this.Form.btnAdd.IsVisible = visiable;
            this.Form.HSpacerAdd.IsVisible = visiable;

            string FilterStr = PageParams.GetValue<string>("FilterStr");
            bool isFilter = string.IsNullOrEmpty(FilterStr);
            // Captures the permission-based visibility so that doFilter never shows the button
            // when the permission denied it.
            btnAddVisible = this.Form.btnAdd.IsVisible;

            #region 考虑显示账户余额列
            //销售、采购入库、出库单、报损单、客户收款单、费用单、往来费用单、
            //供应商付款单、销售退货单、采购退货单、往来其他入库单、其它入账单、往来其它出库单、其它入账退单、结算单申请单、费用申请单、
            //坏账核销申请单、即时结算单、往来折扣单、往来折让单、销售发票
            string billtype = PageParams.GetValue<string>("billtype", "");
            // Bill types in this comma list get the balance columns; the int? cast makes a missing
            // isvisiblebalance compare unequal to 1, so the columns stay hidden.
            if (AppUtilsClient.ListContains(
                "11,12,45,46,160,141,34,6,161,145,36,93,84,85,167,168,170,172,181,212,213,215", billtype))
            {
                this.Form.grid.FindColumn("cidfullname").IsVisible = ((int?)ServerContext["isvisiblebalance"] == 1);
                this.Form.grid.FindColumn("balance").IsVisible = ((int?)ServerContext["isvisiblebalance"] == 1);
                // DesignVisible mirrors the runtime visibility of these two columns.
                this.Form.grid.FindColumn("cidfullname").DesignVisible = this.Form.grid.FindColumn("cidfullname").IsVisible;
                this.Form.grid.FindColumn("balance").DesignVisible = this.Form.grid.FindColumn("balance").IsVisible;
            }

            #endregion
        }

        private bool btnAddVisible = true;
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;

            // 有下级账户则进入下一级
            if (data.GetValue<Int32>("sonnum") > 0)
            {
                this.Form.btnNext.DoClick();
            }
            else
            {
                // Set before DoOk so the chosen row is available once the dialog closes with OK.
                this.ReturnRowData = data;
                this.Form.DoOk();
            }


            
        }

        // 增加按钮，在单据界面弹出账户选择界面，点击选择按钮。
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        /// <summary>
        /// 创建账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddAtype(object sender, EventArgs e)
        {
            // Without a selected row an alert is shown and nothing is added; the following checks
            // test these parent and node ids before the shared add routine runs with "Atype".
            if (Galbenia.Windows.Common.UIUtils.CheckAlert(this.Form.grid.SelectedRowData == null, "此层不能添加账户")) return;
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.grid.SelectedRowData.GetValue<string>("nparid").Equals("00001"), "此层不能添加账户");
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.grid.SelectedRowData.GetValue<string>("nid").Equals("34"), "此层不能添加账户");
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.grid.SelectedRowData.GetValue<string>("nid").Equals("39"), "此层不能添加账户");
            CarpaClient.Base.BaseUtilsClient.doAddBaseInfo(Form, this.Form.grid.SelectedRowData, "Atype");            
        }

        public void doFilter(object sender, EventArgs e)
        {
            string filterStr = ((System.Object)this.Form.filter.Value).ToString();
            // A non-empty filter hides the add button; clearing it shows the button again only if
            // the permission allowed it.
            if (btnAddVisible) this.Form.btnAdd.IsVisible = string.IsNullOrEmpty(filterStr);
            if (string.IsNullOrEmpty(filterStr))
            {
                // An empty filter also clears the grid layer before the refresh.
                this.Form.grid.ClearLayer();
            }
            IHashObject data = new HashObject();
            data["filter"] = filterStr;
            // An empty nparid is sent along with the filter text to the pager refresh.
            data["nparid"] = "";
            this.Form.grid.Pager.Refresh(data);
        }

        public AtypeSelectorAction(AtypeSelectorForm form)
            : base(form)
        {
        }

        public AtypeSelectorAction()
            : base()
        {
        }

        protected override AtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeSelectorForm>("Common/AtypeSelector.gaml");
        }
    }
}
