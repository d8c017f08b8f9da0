/*
 * Drives a VIP bill-detail query page. Initialize reads the form's saved data, wires a branch-type
 * radio list and a branch selector through BCGroupControl, and hooks grid and selector events.
 * Picking a branch or a card type rewrites the SQL WHERE fragments of the card-type, bill-type and
 * card-number selectors, so each choice narrows the next. doStat validates the branch and date
 * range before refreshing the grid pager, and a row double-click or the show-bill button opens the
 * selected bill. Ticking the count checkbox shows three extra columns and halves the qty and total
 * footers.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Vip.Proxy;
using CarpaClient.Selector;
using CarpaClient.vch;
using System.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vip
{
    public class ZalbenixQryFocusClientForBillDetailAction : PageAction<ZalbenixQryFocusClientForBillDetailForm, ZalbenixQryFocusClientForBillDetailServiceProxy>
    {
        private XWSelectorEdit Branch;
        private Selector.BCGroupControl _BCGroup;
        private bool isFirst = false;

        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.AllowFrozen = false;
            // ctypeid and cfullname read here become the fixed branch value and text for a
            // franchise operator below. The whole object is bound back as the data source at the
            // end of setup.
            IHashObject data = Form.SaveData().Clone();
            var type = data.GetValue<string>("ctypeid");
            var name = data.GetValue<string>("cfullname");
            //机构(内部或加盟)组合控件
            _BCGroup = new Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Joins the names of the employee, card type, card number and bill type controls with
            // commas. The same list goes to TCControl_SetClearControls for both indexes 0 and 1.
            var defaultClearString = string.Concat(this.Form.Employee.Name, ',', this.Form.sOtype.Name, ',', this.Form.vipcardno.Name, ',', this.Form.vchType.Name);
            _BCGroup.TCControl_SetClearControls(0, defaultClearString);
            _BCGroup.TCControl_SetClearControls(1, defaultClearString);

            this.Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
            Branch.TextChanged += new EventHandler(Branch_Change);
            // When rdobcgroup is 1, SELECTTYPE=15 in the selector's Tag becomes SELECTTYPE=16. Any
            // other value, or a missing one (default 0), leaves the Tag as loaded.
            if (data.GetValue("rdobcgroup", 0) == 1)
                Branch.Tag = Branch.Tag.ToString().Replace("SELECTTYPE=15", "SELECTTYPE=16");
            Branch.Label = "消费机构：";
            var TcList = Form.FindControl("BranchType") as RadioButtonList;
            TcList.Change += new EventHandler(rdo_Change);
            // A non-franchise operator gets the branch value and text from page parameters keyed
            // by the selector's data and display fields. A franchise operator instead gets a
            // disabled radio list with index 1 selected, and that selector is locked to the
            // ctypeid and cfullname read above.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, type);
                _BCGroup.TCControl_SetDefaultText(1, name);
            }

            this.Form.sOtype.TextChanged += new EventHandler(sOtype_Change);


            this.Form.DataSource = data;
            // The flag is raised only here, after the data source is assigned. A branch
            // TextChanged raised earlier in Initialize still clears the card number, while the
            // first one after this point keeps it.
            this.isFirst = true;

            // SummaryLoaded drives the footer halving because grid_AfterDataBind reads summary
            // values; grid_Loaded only hides the count columns at the start.
            this.Form.grid.SummaryLoaded += new EventHandler(grid_AfterDataBind);
            this.Form.grid.Loaded += new RoutedEventHandler(grid_Loaded);
            this.Form.grid.RowDoubleClick += new EventHandler(grid_RowDoubleClick);

            //显示/隐藏汇总
            this.Form.grid.ConfigResetted += new EventHandler<EventArgs>(grid_ConfigResetted);
            // This initial card-number filter uses the card type alone. The HandOutDept
            // restriction for franchise operators is added only once sOtype changes.
            CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, "AND CardTypeId = '" + SqlText(this.Form.sOtype.Value) + "'");
            this.Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        /// <summary>
        /// Re-applies the count checkbox after a grid configuration reset. It sets both runtime and
        /// design visibility of the three optional columns, so they stay in step.
        /// </summary>
        private void grid_ConfigResetted(object sender, EventArgs e)
        {
            if (Form.isCount.IsChecked)
            {
                Form.grid.Columns["Integral"].IsVisible = true;
                Form.grid.Columns["$etype$etypeid$efullname"].IsVisible = true;
                Form.grid.Columns["summary"].IsVisible = true;
                Form.grid.Columns["Integral"].DesignVisible = true;
                Form.grid.Columns["$etype$etypeid$efullname"].DesignVisible = true;
                Form.grid.Columns["summary"].DesignVisible = true;
            }
            else
            {
                Form.grid.Columns["Integral"].IsVisible = false;
                Form.grid.Columns["$etype$etypeid$efullname"].IsVisible = false;
                Form.grid.Columns["summary"].IsVisible = false;
                Form.grid.Columns["Integral"].DesignVisible = false;
                Form.grid.Columns["$etype$etypeid$efullname"].DesignVisible = false;
                Form.grid.Columns["summary"].DesignVisible = false;
            }
        }

        private void grid_RowDoubleClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            EditOrShowBill(row);
        }

        internal void btnShowBillClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            EditOrShowBill(row);
        }

        /// <summary>
        /// A null row is ignored, and a row missing vchtypeex or vchcode only shows a message.
        /// Types that IsAcceptBill accepts go to AcceptBill with a numeric type; all others go to
        /// ShowBill with the type as a string.
        /// </summary>
        protected void EditOrShowBill(IHashObject Row)
        {
            if (Row == null) return;
            if (!Row.Keys.Contains("vchtypeex"))
            {
                MessageBox.Show("缺少参数：单据类型(vchtypeex)");
            }
            else if (!Row.Keys.Contains("vchcode"))
            {
                MessageBox.Show("缺少参数：单据编号(vchcode)");
            }
            else
            {
                string vchtype = Row["vchtypeex"].ToString();
                int voucherId = (int)Row["vchcode"];

                if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchtype)))
                {
                    VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchtype), voucherId);
                }
                else
                {
                    VchUtils_OperateBill.ShowBill(vchtype, voucherId);
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is joined
        /// into, e.g. ab'c becomes ab''c.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void sOtype_Change(object sender, EventArgs e)
        {
            // Franchise operators also limit cards to those whose HandOutDept equals their own
            // branch id.
            if (AppUtils.IsJmOperator)
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, "AND CardTypeId = '" + SqlText(this.Form.sOtype.Value) + "' AND HandOutDept = '" + SqlText(AppUtils.branchid) + "'");
            else
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.vipcardno, "AND CardTypeId = '" + SqlText(this.Form.sOtype.Value) + "'");
        }


        /// <summary>
        /// Starts with the three count-only columns hidden. The SummaryLoaded and ConfigResetted
        /// handlers show them again when isCount is ticked.
        /// </summary>
        private void grid_Loaded(object sender, RoutedEventArgs e)
        {
            this.Form.grid.Columns["Integral"].DesignVisible = false;
            this.Form.grid.Columns["Integral"].IsVisible = false;
            this.Form.grid.Columns["$etype$etypeid$efullname"].DesignVisible = false;
            this.Form.grid.Columns["$etype$etypeid$efullname"].IsVisible = false;
            this.Form.grid.Columns["summary"].DesignVisible = false;
            this.Form.grid.Columns["summary"].IsVisible = false;
        }
        /// <summary>
        /// With isCount ticked, the qty and total footers show half the grid summary, e.g. a qty
        /// sum of 41 displays as 20.5. The format keeps up to 28 decimals and drops trailing zeros.
        /// </summary>
        private void grid_AfterDataBind(object sender, EventArgs e)
        {
            if (Form.isCount.IsChecked)
            {
                decimal qty_taotal = Form.grid.GetSummaryValue<decimal>("qty");
                Form.grid.Columns["qty"].FooterReplaceText = (qty_taotal / 2).ToString("0.############################");
                decimal total = Form.grid.GetSummaryValue<decimal>("total");
                Form.grid.Columns["total"].FooterReplaceText = (total / 2).ToString("0.############################");
                Form.grid.Columns["Integral"].IsVisible = true;
                Form.grid.Columns["$etype$etypeid$efullname"].IsVisible = true;
                Form.grid.Columns["summary"].IsVisible = true;
                Form.grid.Columns["Integral"].DesignVisible = true;
                Form.grid.Columns["$etype$etypeid$efullname"].DesignVisible = true;
                Form.grid.Columns["summary"].DesignVisible = true;
            }
            else
            {
                Form.grid.Columns["Integral"].IsVisible = false;
                Form.grid.Columns["$etype$etypeid$efullname"].IsVisible = false;
                Form.grid.Columns["summary"].IsVisible = false;
                Form.grid.Columns["Integral"].DesignVisible = false;
                Form.grid.Columns["$etype$etypeid$efullname"].DesignVisible = false;
                Form.grid.Columns["summary"].DesignVisible = false;
            }
        }
        /// <summary>
        /// Index 0 passes the code 00001 with its label to the group control, and any other index
        /// passes 00004. Branch_Change later tests the branch value for the 00004 prefix.
        /// </summary>
        private void rdo_Change(object sender, EventArgs e)
        {
            RadioButtonList rdo = sender as RadioButtonList;
            if (rdo.SelectedIndex == 0)
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            else
                _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");

        }
        private void Branch_Change(object sender, EventArgs e)
        {
            CarpaClient.Selector.SelectorUtils.SetSelectorReturnField(this.Form.vipcardno, "cardno", "cardno");
            // A value starting with 00004 restricts card types by a prefix match on the bound
            // branch id; e.g. for value 00004, LEFT('0000401',5) equals '00004', so BranchId
            // 0000401 matches. Any other value restricts card types to the user's power-range
            // branches under 00001, and the bill-type list gains 100.
            if (SqlText(this.Branch.Value).StartsWith("00004"))
            {
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.sOtype, " And EXISTS (SELECT CardTypeId FROM dbo.VipCardbound WHERE OtypeId = CardTypeId AND LEFT(BranchId,LEN('" + SqlText(this.Branch.Value) + "')) = '" + SqlText(this.Branch.Value) + "') ");
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.vchType, "AND VchType IN (11,24,45,12)");
            }
            else
            {
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + SqlText(AppUtils.UserID) + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.vchType, "AND VchType IN (11,24,45,12,100)");
            }
            // Only the first branch change after Initialize keeps the loaded card number, and it
            // lowers the flag. Every later change empties the card value and text, because the
            // card filters above were just rewritten.
            if (!isFirst)
            {
                Form.vipcardno.Value = null;
                Form.vipcardno.Text = null;
            }
            else
            {
                isFirst = false;
            }


        }
        /// <summary>
        /// The pager is refreshed with the saved condition only when a branch (ctypeid) is chosen
        /// and the start date is not after the end date; otherwise a message is shown.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject condition = this.Form.SaveData();
            if (string.IsNullOrEmpty(condition.GetValue<string>("ctypeid", "")))
                MessageBox.Show("请选择机构！");
            else if (Convert.ToDateTime(condition.GetValue<string>("startdate", "")) > Convert.ToDateTime(condition.GetValue<string>("enddate", "")))
                MessageBox.Show("开始日期不能大于结束日期！");
            else
                Form.grid.Pager.Refresh(condition);
        }
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        /// <summary>
        /// An empty card code returns quietly, and a code the service maps to no card number shows
        /// an error. On success the card number becomes the value and the code the text. Both are
        /// written to the selector and to the data controller under the selector's data and display
        /// fields.
        /// </summary>
        internal void btnLoadClick(object sender, EventArgs e)
        {
            string cardCode = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(cardCode)) return;

            string cardNo = Service.VipCardId(cardCode);
            if (string.IsNullOrEmpty(cardNo))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            Form.vipcardno.Value = cardNo;
            Form.vipcardno.Text = cardCode;
            Form.DataController.SetValue(Form.vipcardno.DataField, cardNo);
            Form.DataController.SetValue(Form.vipcardno.DisplayField, cardCode);
         }
        #region Constructors
        /// <summary>
        /// 指定表单对象构造
        /// </summary>
        public ZalbenixQryFocusClientForBillDetailAction(ZalbenixQryFocusClientForBillDetailForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 缺省构造。
        /// </summary>
        public ZalbenixQryFocusClientForBillDetailAction()
        {
        }
        #endregion
        #region Create Form
        /// <summary>
        /// 创建表单对象。
        /// </summary>
        /// <returns>返回 ZalbenixQryFocusClientForBillDetailForm </returns>
        protected override ZalbenixQryFocusClientForBillDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ZalbenixQryFocusClientForBillDetailForm>("Vip/ZalbenixQryFocusClientForBillDetail.gaml");
        }
        #endregion
    }
}
