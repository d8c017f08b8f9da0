/*
 * Drives a query page that lists order totals. Initialize sets labels and scope on the eight
 * classification selectors, then limits the bill-type and branch selectors. ShowData checks two
 * date ranges before it hands the form's values to the grid's pager. doBeforeDataBind rewrites
 * quantity cells in the fetched rows before they are bound. ShowData and doBeforeDataBind take
 * sender and EventArgs, so they serve as event handlers, and every server-side setting used here
 * is read from ServerContext.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using Carpa;
using CarpaServer.BillCenter.Proxy;
using System.Collections;
using CarpaClient.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.BillCenter
{
    public class QueryOrderBtypeTotalListAction : PageAction<QueryOrderBtypeTotalListForm, QueryOrderBtypeTotalListServiceProxy>
    {
        public override void Initialize()
        {
            // Base initialization runs before any form control is touched here.
            base.Initialize();
            InitAttribType();
            SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
            // The bill-type selector shows only a list. Its SQL filter depends on IsJmOperator:
            // when true, only vchtype 8, 221 and 223 are offered; otherwise 7 and 211 are offered
            // as well. The (bool) cast throws if the context value is missing or is not a boolean.
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, (bool)ServerContext["IsJmOperator"] ? "and vchtype IN (8,221,223)" : "and vchtype IN (7,8,211,221,223)");
            // Branch choices are limited to rows whose SelfHelp is 0.
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");
        }

        /// <summary>
        /// Sets up the selectors sOtype1 to sOtype8 from the first eight entries of AssisttypeList,
        /// with entry i feeding selector i+1. Every entry is indexed before any selector changes,
        /// so a null list or one with fewer than eight IHashObject entries throws with the form
        /// untouched. A missing key makes the cast or ToString fail partway through.
        /// </summary>
        private void InitAttribType()
        {
            IList list = ServerContext["AssisttypeList"] as IList;
            IHashObject classify1 = (IHashObject)list[0];
            IHashObject classify2 = (IHashObject)list[1];
            IHashObject classify3 = (IHashObject)list[2];
            IHashObject classify4 = (IHashObject)list[3];
            IHashObject classify5 = (IHashObject)list[4];
            IHashObject classify6 = (IHashObject)list[5];
            IHashObject classify7 = (IHashObject)list[6];
            IHashObject classify8 = (IHashObject)list[7];

            #region 读取对应分类
            // Each selector's IsEnabled takes the boolean stored under readonly in its own entry.
            base.Form.sOtype1.IsEnabled = (bool)classify1["readonly"];
            base.Form.sOtype2.IsEnabled = (bool)classify2["readonly"];
            base.Form.sOtype3.IsEnabled = (bool)classify3["readonly"];
            base.Form.sOtype4.IsEnabled = (bool)classify4["readonly"];
            base.Form.sOtype5.IsEnabled = (bool)classify5["readonly"];
            base.Form.sOtype6.IsEnabled = (bool)classify6["readonly"];
            base.Form.sOtype7.IsEnabled = (bool)classify7["readonly"];
            base.Form.sOtype8.IsEnabled = (bool)classify8["readonly"];

            base.Form.sOtype1.Label = classify1["fullname"].ToString();
            base.Form.sOtype2.Label = classify2["fullname"].ToString();
            base.Form.sOtype3.Label = classify3["fullname"].ToString();
            base.Form.sOtype4.Label = classify4["fullname"].ToString();
            base.Form.sOtype5.Label = classify5["fullname"].ToString();
            base.Form.sOtype6.Label = classify6["fullname"].ToString();
            base.Form.sOtype7.Label = classify7["fullname"].ToString();
            base.Form.sOtype8.Label = classify8["fullname"].ToString();

            // Each typeid is written both into the otypeParentId value fields here and, below, as
            // the matching selector's edit parent id.
            base.Form.otypeParentId1.Value = classify1["typeid"].ToString();
            base.Form.otypeParentId2.Value = classify2["typeid"].ToString();
            base.Form.otypeParentId3.Value = classify3["typeid"].ToString();
            base.Form.otypeParentId4.Value = classify4["typeid"].ToString();
            base.Form.otypeParentId5.Value = classify5["typeid"].ToString();
            base.Form.otypeParentId6.Value = classify6["typeid"].ToString();
            base.Form.otypeParentId7.Value = classify7["typeid"].ToString();
            base.Form.otypeParentId8.Value = classify8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype1, classify1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype2, classify2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype3, classify3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype4, classify4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype5, classify5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype6, classify6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype7, classify7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(base.Form.sOtype8, classify8["typeid"].ToString());
            #endregion
        }

        /// <summary>
        /// Runs the query only when the order date range and the delivery date range are both set
        /// and in order. The first check that fails shows its message and returns, leaving the grid
        /// untouched. Equal start and end dates pass, because only start &gt; end is rejected.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if ((Form.startdate).Value == null)
            {
                MessageBox.Show("请正确设置开始日期！"); return;
            }
            if ((Form.enddate).Value == null)
            {
                MessageBox.Show("请正确设置结束日期！"); return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！"); return;
            }

            if ((Form.Tostartdate).Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！"); return;
            }
            if ((Form.Toenddate).Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！"); return;
            }
            if (Convert.ToDateTime(Form.Tostartdate.Value) > Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！"); return;
            }

            // The form's current values become the pager's query parameters, so the refresh
            // fetches the grid again with what the user entered.
            IHashObject qparams = Form.SaveData();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(qparams);
        }

        /// <summary>
        /// Reworks the fetched rows before binding. Rows whose vchtype is 7 or 211 get total1 and
        /// total2 overwritten with ServerContext's ReplaceText. Both column footers show that text
        /// only if at least one row was replaced. For example, rows with vchtype 7 and 8 mask the
        /// first row and set both footers, while rows with only 8 and 221 set the footers to an
        /// empty string.
        /// </summary>
        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            IList list = base.Form.grid.DataSource;
            // With no data source there is nothing to rewrite, and the footers keep their current
            // text.
            if (list == null) return;

            bool flag = false;
            string replaceText = ((object)ServerContext["ReplaceText"]).ToString();
            // An empty replacement text returns before any row or footer is touched, so footer
            // text from an earlier bind stays.
            if (replaceText == "") return;

            foreach (IHashObject row in list)
            {               
                if (row["vchtype"].ToString() == "7" || row["vchtype"].ToString() == "211")
                {
                    //应收/应付为“采购订单/采购订单转仓”，不显示数量
                    row["total1"] = replaceText;
                    row["total2"] = replaceText;
                    flag = true;
                }
            }

            // The else branch resets the footers, so a result with no masked rows does not keep
            // replacement text from a previous query.
            if (flag)
            {
                base.Form.grid.Columns["total1"].FooterReplaceText = replaceText;
                base.Form.grid.Columns["total2"].FooterReplaceText = replaceText;
            }
            else
            {
                base.Form.grid.Columns["total1"].FooterReplaceText = "";
                base.Form.grid.Columns["total2"].FooterReplaceText = "";
            }
        }
        public QueryOrderBtypeTotalListAction(QueryOrderBtypeTotalListForm form)
            : base(form)
        {

        }

        public QueryOrderBtypeTotalListAction()
            : base()
        {

        }

        /// <summary>
        /// Builds the page's form from the BillCenter/QueryOrderBtypeTotalList.gaml layout.
        /// </summary>
        protected override QueryOrderBtypeTotalListForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOrderBtypeTotalListForm>("BillCenter/QueryOrderBtypeTotalList.gaml");
        }
    }
}
