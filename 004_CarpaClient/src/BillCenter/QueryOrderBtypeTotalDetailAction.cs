/*
 * Drives an order query page that totals orders by business type and shows their detail.
 * Initialization sets the standard display mode and labels the eight attribute selectors from the
 * server's AssisttypeList. It also restricts the vchtype and branch selectors. ShowData checks
 * both the bill date range and the delivery date range before it refreshes the grid with a _stat
 * flag. Before data binding, the total1 and total2 values are masked for rows of vchtype 7 or 211
 * and for the total row that follows them, and the footer replace text is set to match.
 */
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.BillCenter
{
    public class QueryOrderBtypeTotalDetailAction : PageAction<QueryOrderBtypeTotalDetailForm, QueryOrderBtypeTotalDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The radio list is set first and its value is cast back to the grid's DisplayMode, so
            // both start at Standard. DoChangeDisplayMode uses the same cast later.
            Form.rblDisplayMode.Value = CarpaClient.Controls.DressDisplayMode.Standard;
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
            InitAttribType();

            SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);

            // An operator with IsJmOperator set sees only types 8, 221 and 223. Other operators
            // also get 7 and 211, which are the types whose totals doBeforeDataBind masks.
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, ((bool)ServerContext["IsJmOperator"]
                ? "and vchtype IN (8,221,223)"
                : "and vchtype IN (7,8,211,221,223)"));

            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");
        }

        private void InitAttribType()
        {
            // Entries 0 through 7 are indexed directly, so the list must hold at least eight
            // hashes, each with readonly, fullname and typeid keys.
            IList list = ServerContext["AssisttypeList"] as IList;
            IHashObject h1 = (IHashObject)list[0];
            IHashObject h2 = (IHashObject)list[1];
            IHashObject h3 = (IHashObject)list[2];
            IHashObject h4 = (IHashObject)list[3];
            IHashObject h5 = (IHashObject)list[4];
            IHashObject h6 = (IHashObject)list[5];
            IHashObject h7 = (IHashObject)list[6];
            IHashObject h8 = (IHashObject)list[7];

            Form.sOtype1.IsEnabled = (bool)h1["readonly"];
            Form.sOtype2.IsEnabled = (bool)h2["readonly"];
            Form.sOtype3.IsEnabled = (bool)h3["readonly"];
            Form.sOtype4.IsEnabled = (bool)h4["readonly"];
            Form.sOtype5.IsEnabled = (bool)h5["readonly"];
            Form.sOtype6.IsEnabled = (bool)h6["readonly"];
            Form.sOtype7.IsEnabled = (bool)h7["readonly"];
            Form.sOtype8.IsEnabled = (bool)h8["readonly"];

            Form.sOtype1.Label = h1["fullname"].ToString();
            Form.sOtype2.Label = h2["fullname"].ToString();
            Form.sOtype3.Label = h3["fullname"].ToString();
            Form.sOtype4.Label = h4["fullname"].ToString();
            Form.sOtype5.Label = h5["fullname"].ToString();
            Form.sOtype6.Label = h6["fullname"].ToString();
            Form.sOtype7.Label = h7["fullname"].ToString();
            Form.sOtype8.Label = h8["fullname"].ToString();

            // Each entry's typeid is written to the matching otypeParentId control and is also set
            // as that selector's edit parent id below.
            Form.otypeParentId1.Value = h1["typeid"].ToString();
            Form.otypeParentId2.Value = h2["typeid"].ToString();
            Form.otypeParentId3.Value = h3["typeid"].ToString();
            Form.otypeParentId4.Value = h4["typeid"].ToString();
            Form.otypeParentId5.Value = h5["typeid"].ToString();
            Form.otypeParentId6.Value = h6["typeid"].ToString();
            Form.otypeParentId7.Value = h7["typeid"].ToString();
            Form.otypeParentId8.Value = h8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, h1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, h2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, h3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, h4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, h5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, h6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, h7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, h8["typeid"].ToString());
        }

        internal void ShowData(object sender, System.EventArgs e)
        {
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
            if (System.Convert.ToDateTime(Form.startdate.Value) > System.Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The delivery date range is checked only after the bill date range has passed, using
            // the same rules: both dates must be set, and equal dates are allowed.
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
            if (System.Convert.ToDateTime(Form.Tostartdate.Value) > System.Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            IHashObject QueryPara = Form.SaveData(); //组织查询参数
            // A _stat flag set to true is added to the query parameters before the pager
            // refreshes.
            QueryPara["_stat"] = true;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);//刷新网格数据绑定
        }
        internal void DoChangeDisplayMode(object sender, System.EventArgs e)
        {
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, System.EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        internal void doBeforeDataBind(object sender, System.EventArgs e)
        {
            IList list = Form.grid.DataSource;
            // With no data source the method returns and leaves the footer replace text unchanged.
            if (list == null) return;


            bool haveTotal = false;
            bool showTotalRecord = false;

            string ReplaceText = ServerContext["ReplaceText"].ToString();
            // An empty ReplaceText also returns before any row or footer is touched.
            if (ReplaceText == "") return;

            // Trace for the rows [vchtype 7, vchtype 8, total, vchtype 8, total]: the first row is
            // masked and the flag is set, the second row is untouched, and the first total row is
            // masked and the flag cleared. The later rows stay unmasked.
            foreach (IHashObject item in list)
            {
                if (!CarpaClient.Controls.DressGrid.IsTotalRow(item))
                {
                    if (item["vchtype"].ToString() == "7" || item["vchtype"].ToString() == "211")
                    {
                        item["total1"] = ReplaceText;
                        item["total2"] = ReplaceText;
                        haveTotal = true;
                        showTotalRecord = true;
                    }
                }
                else
                {
                    if (showTotalRecord)
                    {
                        item["total1"] = ReplaceText;
                        item["total2"] = ReplaceText;
                        showTotalRecord = false;
                    }
                }
            }

            // If any vchtype 7 or 211 row was masked, the total1 and total2 footers show
            // ReplaceText; otherwise their footer replace text is cleared.
            if (haveTotal)
            {
                Form.grid.Columns["total1"].FooterReplaceText = ReplaceText;
                Form.grid.Columns["total2"].FooterReplaceText = ReplaceText;
            }
            else
            {
                Form.grid.Columns["total1"].FooterReplaceText = "";
                Form.grid.Columns["total2"].FooterReplaceText = "";
            }
        }

        public QueryOrderBtypeTotalDetailAction(QueryOrderBtypeTotalDetailForm form)
            : base(form)
        {
        }

        public QueryOrderBtypeTotalDetailAction()
        {
        }

        protected override QueryOrderBtypeTotalDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QueryOrderBtypeTotalDetailForm>("BillCenter/QueryOrderBtypeTotalDetail.gaml");
        }
    }
}
