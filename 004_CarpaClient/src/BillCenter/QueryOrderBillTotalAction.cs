/*
 * A query page for order bill totals. Initialize limits the bill-type selector, and the set of
 * types depends on the operator flag in ServerContext. ShowData checks the entry and delivery date
 * ranges, then refreshes the grid pager with a copy of the form data. ShowList and ShowDetail each
 * open a new MDI page that takes the form data as its start parameters. doBeforeDataBind runs
 * before the grid binds and overwrites the total of rows of type 7 or 211 with a text that
 * ServerContext supplies.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Web;
using Carpa.Collections;


using CarpaServer.BillCenter.Proxy;

using CarpaClient.Selector;

namespace CarpaClient.BillCenter
{
    public class QueryOrderBillTotalAction : PageAction<QueryOrderBillTotalForm, QueryOrderBillTotalServiceProxy>
    {
        #region 像模态窗口一样的启动页面一定要有这3个构造函数。

        public QueryOrderBillTotalAction(QueryOrderBillTotalForm form)
            : base(form)
        {
        }

        public QueryOrderBillTotalAction()
        {
        }

        protected override QueryOrderBillTotalForm CreateForm()
        {
            // Builds the form from its gaml layout file, so this path must match where that layout
            // lives.
            return GamlReader.LoadForm<QueryOrderBillTotalForm>("BillCenter/QueryOrderBillTotal.gaml");
        }

        #endregion 像模态窗口一样的启动页面一定要有这3个构造函数。


        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            //加盟操作员不能选择订单(7)和(211)
            SelectorUtils.SetSelectorIsOnlyList(Form.mVtype, true);
            // The flag is unboxed straight to bool, so the key must be present and hold a boolean,
            // or this line throws.
            if ((bool)ServerContext["IsJmOperator"])
                SelectorUtils.SetSelectorSqlForWhere(Form.mVtype, "and vchtype IN (8,221,223)");
            else
                SelectorUtils.SetSelectorSqlForWhere(Form.mVtype, "and vchtype IN (7,8,211,221,223)");
            // The text is added to the selector's own where clause, which is why it begins with
            // "and"; here it keeps only branches with SelfHelp = 0.
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");
        }

        #endregion 初始化

        #region 查询
        internal void ShowData(object sender, System.EventArgs e)
        {
            // The checks run in order, and the first one that fails shows its message and returns,
            // so no query is sent.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            // The full DateTime values are compared, so a start equal to the end passes and only a
            // strictly later start is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }


            if (Form.Tostartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }

            if (Form.Toenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.Tostartdate.Value) > Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            // The pager gets a clone of the saved form data, so later edits on the form do not
            // change the parameters it holds.
            IHashObject param = Form.SaveData().Clone();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(param);
        }
        #endregion

        #region 明细查询
        internal void ShowList(object sender, System.EventArgs e)
        {
            //页面Control已经存在，不能复用的。
            PageAction act = new QueryOrderBillTotalListAction();
            IHashObject param = Form.SaveData();  //1）创建启动参数。每次复用都会增加参数，所以每次都重新new一个出来
            act.PageParams = param; // 2）启动参数，每个页面都必须有一个
            // Each click builds a new action and page, because an existing page control cannot be
            // reused.
            act.ExecuteMDI();
        }
        #endregion 显示明细

        #region 尺码明细查询
        internal void ShowDetail(object sender, System.EventArgs e)
        {
            //页面Control已经存在，不能复用的。
            PageAction act = new QueryOrderBillTotalDetailAction();
            IHashObject param = Form.SaveData();  //1）创建启动参数。每次复用都会增加参数，所以每次都重新new一个出来
            act.PageParams = param; // 2）启动参数，每个页面都必须有一个
            // Works the same way as ShowList, but opens the size-detail page.
            act.ExecuteMDI();
        }
        #endregion 显示明细

        #region 数据绑定前统一设置字
        internal void doBeforeDataBind(object sender, System.EventArgs e)
        {
            // When the grid has no data source yet, nothing is rewritten and the footer keeps its
            // current state.
            System.Collections.IList listItem = Form.grid.DataSource;
            if (listItem == null)
                return;
            bool isStatisticsShow = false;
            string StatisticsText = ServerContext["ReplaceText"].ToString();
            // An empty replacement text leaves every row total and the footer untouched.
            if (StatisticsText == "") return;
            foreach (IHashObject item in listItem)
            {
                // vchtype is compared as a string, so a numeric 7 and a text "7" both match.
                if (item["vchtype"].ToString() == "7" || item["vchtype"].ToString() == "211")
                {
                    item["total"] = StatisticsText;
                    isStatisticsShow = true;
                }
            }
            // The footer uses the replacement only when at least one row was overwritten;
            // otherwise it is reset to "", so a replacement from an earlier query does not stay.
            if (isStatisticsShow == true)
            {
                Form.grid.Columns["total"].FooterReplaceText = StatisticsText;
            }
            else
            {
                Form.grid.Columns["total"].FooterReplaceText = "";
            }

        }
        #endregion 数据绑定前统一设置字

    }
}
