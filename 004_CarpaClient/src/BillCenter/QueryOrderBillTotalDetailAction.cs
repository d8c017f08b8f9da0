/*
 * Runs an order bill total and detail query page. Initialize sets the grid's display mode, labels
 * and scopes the eight auxiliary type selectors from a server-supplied list, and restricts the
 * voucher-type and branch selectors. ShowData checks both date ranges, then refreshes the grid
 * pager with the form's data plus a statistics flag. Before the grid binds, doBeforeDataBind
 * replaces the total of sales outbound rows (vchtype 7 or 211), and of the first total row that
 * follows them, with the server's ReplaceText, and sets the total column footer to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.BillCenter.Proxy;

using CarpaClient.Controls;
using CarpaClient.Selector;

namespace CarpaClient.BillCenter
{
    public class QueryOrderBillTotalDetailAction : PageAction<QueryOrderBillTotalDetailForm, QueryOrderBillTotalDetailServiceProxy>
    {
        public QueryOrderBillTotalDetailAction(QueryOrderBillTotalDetailForm form)
            : base(form)
        {
        }

        public QueryOrderBillTotalDetailAction() : base() { }

        protected override QueryOrderBillTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOrderBillTotalDetailForm>("BillCenter/QueryOrderBillTotalDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The radio list value is set first, so the grid's mode is read from it as a
            // DressDisplayMode. DoChangeDisplayMode later keeps the two in step.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;

            InitAttribType();

            SelectorUtils.SetSelectorReturnField(Form.sOChildtype, "fullname", "fullname");

            SelectorUtils.SetSelectorIsOnlyList(Form.mVtype, true);
            // IsJmOperator must be present in ServerContext as a bool. Such operators see only
            // vchtype 8, 221 and 223, while others also see 7 and 211.
            SelectorUtils.SetSelectorSqlForWhere(
                Form.mVtype,
                (bool)ServerContext["IsJmOperator"] ? "and vchtype IN (8,221,223)" : "and vchtype IN (7,8,211,221,223)");
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");
        }

        /// <summary>
        /// 初始化任意核算明细（辅助属性大类）
        /// </summary>
        void InitAttribType()
        {
            // AssisttypeList must hold at least eight hash objects, one for each selector from
            // sOtype1 to sOtype8. Fewer entries throw when indexed.
            System.Collections.IList AssisttypeLists = ServerContext["AssisttypeList"] as System.Collections.IList;
            IHashObject AssisttypeList1 = (IHashObject)AssisttypeLists[0];
            IHashObject AssisttypeList2 = (IHashObject)AssisttypeLists[1];
            IHashObject AssisttypeList3 = (IHashObject)AssisttypeLists[2];
            IHashObject AssisttypeList4 = (IHashObject)AssisttypeLists[3];
            IHashObject AssisttypeList5 = (IHashObject)AssisttypeLists[4];
            IHashObject AssisttypeList6 = (IHashObject)AssisttypeLists[5];
            IHashObject AssisttypeList7 = (IHashObject)AssisttypeLists[6];
            IHashObject AssisttypeList8 = (IHashObject)AssisttypeLists[7];
            // The "readonly" flag is assigned to IsEnabled as it is, so a true value enables the
            // selector.
            Form.sOtype1.IsEnabled = (bool)AssisttypeList1["readonly"];
            Form.sOtype2.IsEnabled = (bool)AssisttypeList2["readonly"];
            Form.sOtype3.IsEnabled = (bool)AssisttypeList3["readonly"];
            Form.sOtype4.IsEnabled = (bool)AssisttypeList4["readonly"];
            Form.sOtype5.IsEnabled = (bool)AssisttypeList5["readonly"];
            Form.sOtype6.IsEnabled = (bool)AssisttypeList6["readonly"];
            Form.sOtype7.IsEnabled = (bool)AssisttypeList7["readonly"];
            Form.sOtype8.IsEnabled = (bool)AssisttypeList8["readonly"];
            Form.sOtype1.Label = AssisttypeList1["fullname"].ToString();
            Form.sOtype2.Label = AssisttypeList2["fullname"].ToString();
            Form.sOtype3.Label = AssisttypeList3["fullname"].ToString();
            Form.sOtype4.Label = AssisttypeList4["fullname"].ToString();
            Form.sOtype5.Label = AssisttypeList5["fullname"].ToString();
            Form.sOtype6.Label = AssisttypeList6["fullname"].ToString();
            Form.sOtype7.Label = AssisttypeList7["fullname"].ToString();
            Form.sOtype8.Label = AssisttypeList8["fullname"].ToString();
            // Each typeid is stored in its own value field and is also set as the matching
            // selector's parent id, so each selector is tied to its own auxiliary type.
            Form.otypeParentId1.Value = AssisttypeList1["typeid"].ToString();
            Form.otypeParentId2.Value = AssisttypeList2["typeid"].ToString();
            Form.otypeParentId3.Value = AssisttypeList3["typeid"].ToString();
            Form.otypeParentId4.Value = AssisttypeList4["typeid"].ToString();
            Form.otypeParentId5.Value = AssisttypeList5["typeid"].ToString();
            Form.otypeParentId6.Value = AssisttypeList6["typeid"].ToString();
            Form.otypeParentId7.Value = AssisttypeList7["typeid"].ToString();
            Form.otypeParentId8.Value = AssisttypeList8["typeid"].ToString();
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, AssisttypeList1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, AssisttypeList2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, AssisttypeList3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, AssisttypeList4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, AssisttypeList5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, AssisttypeList6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, AssisttypeList7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, AssisttypeList8["typeid"].ToString());
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure. For example, a start date
            // later than the end date reports the order error without looking at the delivery
            // dates.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Form.Tostartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (Form.Toenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.Tostartdate.Value) > Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else
            {
                IHashObject refreshObj = Form.SaveData();
                // The saved form data plus _stat becomes the pager's refresh argument, so the
                // query receives both the filters and the statistics flag.
                refreshObj["_stat"] = true; // 是否统计
                DataGrid grid = Form.GetControl<DataGrid>("grid");
                grid.Pager.Refresh(refreshObj);
            }
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }


        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            // Nothing needs changing when the grid has no data yet.
            IList ls = Form.grid.DataSource;
            if (ls == null) return;

            bool findOutAmtRow = false;
            bool outAmtTotalDo = false;

            // An empty ReplaceText leaves all totals and the footer exactly as they are.
            string str = ServerContext["ReplaceText"].ToString();
            if (str == "") return;

            #region
            // Rows are walked in order. outAmtTotalDo remembers that a replaced detail row was
            // seen, so the next total row is replaced once and the flag then clears.
            foreach (IHashObject obj in ls)
            {
                if (!DressGrid.IsTotalRow(obj))
                {
                    if (obj["vchtype"].ToString() == "7" || obj["vchtype"].ToString() == "211")
                    {//显示销售出库单
                        obj["total"] = str;
                        findOutAmtRow = true;
                        outAmtTotalDo = true;
                    }
                }
                else
                {
                    // For example, with rows [7, 8, total, 8, total], the first total is replaced.
                    // The second keeps its amount because no 7 or 211 row comes before it after
                    // the last total.
                    if (outAmtTotalDo)
                    {
                        obj["total"] = str;
                        outAmtTotalDo = false;
                    }
                }
            }

            // The footer shows ReplaceText if any row matched; otherwise it is cleared, so text
            // from a previous query does not remain.
            if (findOutAmtRow)
            {
                Form.grid.Columns["total"].FooterReplaceText = str;
            }
            else
            {
                Form.grid.Columns["total"].FooterReplaceText = "";
            }
            #endregion
        }
    }
}
