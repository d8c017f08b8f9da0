/*
 * Drives a bill-total query page, with its behaviour set by the page's vchtype parameter.
 * Initialization filters the Branch1 selector and then sets the sBtype selector's tag from the
 * chosen branch. The query button checks the date range, builds query parameters from the form and
 * refreshes the grid's pager. It then adjusts the grid's column captions and replace text for
 * certain bill types. ShowList and ShowDetail build the same parameters without checking dates and
 * open the list or detail page in the MDI area.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using Carpa.Collections;
using System.ComponentModel;
using CarpaClient.Selector;

using CarpaClient.Controls;
using CarpaServer.BillCenter.Proxy;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;

namespace CarpaClient.BillCenter
{
    public class AllBillTotalAction : PageAction<AllBillTotalForm, AllBillTotalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Branch1 is limited to rows with SelfHelp = 0 for every vchtype except "224", which
            // leaves the selector unfiltered.
            if (PageParams["vchtype"].ToString() != "224") SelectorUtils.SetSelectorSqlForWhere(Form.Branch1, "and SelfHelp = 0 ");

            // 注册购货客户\销售客户选择到货监事件
            Form.Branch1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(Branch1_SelectorSelected);

            // 根据当前的单据类型，设置购货客户\销售客户并改变其控件的参数
            ChangeBTypeSelector();

        }

        /// <summary>
        /// 根据当前的单据类型，设置购货客户\销售客户并改变其控件的参数
        /// </summary>
        private void ChangeBTypeSelector()
        {
            // The handler reads only form state and never uses sender or e, so calling it with
            // nulls applies the tag for whatever branch value Branch1 already holds at
            // initialization.
            Branch1_SelectorSelected(null, null);
        }

        void Branch1_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            string vchtype = PageParams["vchtype"].ToString();

            // Only bill types 45, 11, 24 and 12 change the tag; other types keep sBtype's tag as
            // loaded from the form.
            if (vchtype == "45" || vchtype == "11"
                || vchtype == "24" || vchtype == "12")
            {
                string branchtypeid = Form.Branch1.Value.ToString();

                // For example, a branch id starting "00004" gives SELECTTYPE=32 and one starting
                // "00001" gives SELECTTYPE=2; any other prefix leaves the previous tag in place.
                if (branchtypeid.StartsWith("00004"))
                {
                    Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=32||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
                else if (branchtypeid.StartsWith("00001"))
                {
                    Form.sBtype.Tag = "ISQUICKQUERY=1|SELECTTYPE=2||PARENTCONTROL=Branch1|ISMUSTPARENT=1";
                }
            }
        }

        // 查询按钮
        internal void ShowData(object sender, EventArgs e)
        {
            // The checks run in order, and each failure shows its message and returns before any
            // query is made.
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
            // Equal start and end dates pass; only a start strictly later than the end is
            // rejected.
            if (System.Convert.ToDateTime(Form.startdate.Value) > System.Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The extra keys are added to a clone of the saved form data.
            IHashObject QueryPara = Form.SaveData().Clone(); //组织查询参数
            QueryPara["vchtype"] = PageParams["vchtype"].ToString();
            QueryPara["Category"] = 0;
            QueryPara["Season"] = 0;

            // If the form did not supply btypeid or ktypeid2, they default to empty strings, so
            // the query always carries both keys.
            if (!QueryPara.ContainsKey("btypeid"))
                QueryPara["btypeid"] = "";
            if (!QueryPara.ContainsKey("ktypeid2"))
                QueryPara["ktypeid2"] = "";

            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);//刷新网格数据绑定

            // Both adjustments run after the refresh request, and each returns at once for bill
            // types it does not handle.
            DoPhidChanged();
            DoTotalLimit(QueryPara);

        }

        private void DoTotalLimit(IHashObject QueryPara)
        {
            // 单据类型
            string vchtype = PageParams["vchtype"].ToString();
            // Only bill types 212, 218 and 224 change the totals columns' replace text.
            if (vchtype != "212" && vchtype != "218" && vchtype != "224") return;

            // When a priceid is chosen, the three totals columns get empty replace text; with an
            // empty priceid they get the server-supplied ReplaceText.
            if (QueryPara["priceid"].ToString() != "")
            {
                Form.grid.Columns["total1"].ReplaceText = "";
                Form.grid.Columns["total2"].ReplaceText = "";
                Form.grid.Columns["total3"].ReplaceText = "";
            }
            else
            {
                Form.grid.Columns["total1"].ReplaceText = ServerContext["ReplaceText"].ToString();
                Form.grid.Columns["total2"].ReplaceText = ServerContext["ReplaceText"].ToString();
                Form.grid.Columns["total3"].ReplaceText = ServerContext["ReplaceText"].ToString();
            }
        }

        // 汇总列表
        internal void ShowList(object sender, EventArgs e)
        {
            // The list page receives the parameters through PageParams.
            PageAction ac = new AllBillTotalListAction();

            IHashObject QueryPara = Form.SaveData();//组织查询参数
            QueryPara["vchtype"] = PageParams["vchtype"].ToString();
            QueryPara["Category"] = 0;
            QueryPara["Season"] = 0;


            if (!QueryPara.ContainsKey("btypeid"))
                QueryPara["btypeid"] = "";
            if (!QueryPara.ContainsKey("ktypeid2"))
                QueryPara["ktypeid2"] = "";

            ac.PageParams = QueryPara;
            ac.ExecuteMDI();
        }

        // 详细列表
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction ac = new AllBillTotalDetailAction();

            IHashObject QueryPara = Form.SaveData();//组织查询参数
            QueryPara["vchtype"] = PageParams["vchtype"].ToString();
            QueryPara["Category"] = 0;
            QueryPara["Season"] = 0;

            if (!QueryPara.ContainsKey("btypeid"))
                QueryPara["btypeid"] = "";
            if (!QueryPara.ContainsKey("ktypeid2"))
                QueryPara["ktypeid2"] = "";

            ac.PageParams = QueryPara;
            ac.ExecuteMDI();
        }

        /// <summary>
        /// This runs only for bill types 212 and 218 and relabels the qty1 and total1 columns from
        /// the phid selection.
        /// </summary>
        private void DoPhidChanged()
        {
            string vchtype = PageParams["vchtype"].ToString();
            if (vchtype != "212" && vchtype != "218") return;

            // Index 1 switches the captions to return quantity and reference return amount; any
            // other index, including -1, gives the shipment captions.
            if (Form.phid.SelectedIndex == 1)
            {
                Form.grid.Columns["qty1"].Caption = "退货数量";
                Form.grid.Columns["total1"].Caption = "参考退货金额";
            }
            else
            {
                Form.grid.Columns["qty1"].Caption = "发货数量";
                Form.grid.Columns["total1"].Caption = "参考发货金额";
            }
        }

        public AllBillTotalAction(AllBillTotalForm form)
            : base(form)
        {
        }

        public AllBillTotalAction()
        {
        }

        protected override AllBillTotalForm CreateForm()
        {
            // The form layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<AllBillTotalForm>("BillCenter/AllBillTotal.gaml");
        }
    }
}
