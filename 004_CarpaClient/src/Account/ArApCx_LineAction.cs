/*
 * Drives a paged balance report whose variant is chosen by the flag page parameter: "a" selects
 * the receivable side, and any other value selects the payable side. The flag decides the print
 * and export permissions, the title, which credit-limit columns are visible, the grid ConfigID,
 * and the ntype passed to foreign-currency details. The zero-balance and stopped-record handlers
 * refresh the grid pager with new parameters. Other handlers pass the grid to sort, filter and
 * detail helpers, or open modal pages keyed on the selected row.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class ArApCx_LineAction : ReportBasePager<ArApCx_LineForm, ArApCx_LineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Init();
            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        /// <summary>
        /// 打印权限点
        /// </summary>
        public override bool PrintLimit()
        {
            // Any flag value other than "a" falls to the payable permission; ExportLimit below
            // follows the same rule.
            return PageParams.GetValue<string>("flag") == "a" ? Limit.LIMIT_GATHERING_SEARCH_PRINT : Limit.LIMIT_PAY_SEARCH_PRINT;
        }

        /// <summary>
        /// 导出权限点
        /// </summary>
        public override bool ExportLimit()
        {
            return PageParams.GetValue<string>("flag") == "a" ? Limit.LIMIT_GATHERING_SEARCH_EXPORT : Limit.LIMIT_PAY_SEARCH_EXPORT;
        }

        private void Init()
        {
            var title = "";
            var flag = PageParams.GetValue<string>("flag");
            title = flag == "a" ? "应收查询线性表" : "应付查询线性表";
            // Defaults to false; when true, the title gains a suffix saying that prepayments are
            // included.
            var showPre = PageParams.GetValue("includepre", false);
            if (showPre)
                title += flag == "a" ? "（包含预收）" : "（包含预付）";

            Form.Title = title;
            Form.lblTitle.Text = title;
            // The same text is used for the window title, the heading label and the report name,
            // so all three name the same variant.
            Form.report.ReportName = title;

            Form.grid.Columns["arlimit"].IsVisible = flag == "a";
            Form.grid.Columns["limitartotal"].IsVisible = flag == "a";
        }

        public void doSort(object sender, System.EventArgs e)
        {
            var p = Form.grid.Pager.QueryParams.Clone();
            // Reads flag from a clone of the pager's query params, not from PageParams. The comma
            // lists below are parallel: option one sorts by a.araptotal with default 0, and option
            // two sorts by a.arlimit with default 1.
            var records = p["flag"].ToString() == "a" ? "按应收余额排序,按信用额度排序" : "按应付余额排序,按信用额度排序";
            var exps = "a.araptotal,a.arlimit";
            var defaults = "0,1";
            var buts = "选中即按升序排列";
            var start = "0";

            new SortNormalTraveler(records, exps, defaults, buts, start).Sort(Form.grid);
        }

        public void doConfig(object sender, System.EventArgs e)
        {
            // The dialog returns its choice in FormParams["value"], which becomes the showzero
            // parameter of a grid refresh; the Ok handler is attached only after ExecuteModal has
            // been called.
            var action = ObjectFactory.Create<PageAction>(typeof(ShowCheckZeroAction));
            action.PageParams["showtext"] = "显示往来金额为零的记录";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1)=>
                {
                    var ret = action.Form.FormParams;
                    var hash = new HashObject();
                    hash["showzero"] = ret["value"];
                    Form.grid.Pager.Refresh(hash);
                };
        }

        public void doFilter(object sender, System.EventArgs e)
        {
            new FilterTraveler("btype").Filter(Form.grid);
        }

        public void doShowDetail(object sender, System.EventArgs e)
        {
            new DetailTraveler("typeid").ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction)));
        }

        public void doShowBtypeDetail(object sender, System.EventArgs e)
        {
            var currow = Form.grid.SelectedRowData;
            if (currow == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(ArapBtypeInfoAction));
            action.PageParams["typeid"] = currow["typeid"];
            action.ExecuteModal();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }


        public void doFormLoading(object sender, System.EventArgs e)
        {
            // The receivable and payable views use separate grid ConfigIDs, 1 and 2.
            Form.grid.ConfigID = PageParams["flag"].ToString() == "a" ? 1 : 2;
        }

        public void doShowFcDetail(object sender, System.EventArgs e)
        {
            var theRowData = this.Form.grid.SelectedRowData;
            if (null == theRowData)
                return;
            // A row whose sonnum is above zero is rejected through CheckError, which asks for a
            // unit detail row instead.
            if (theRowData.GetValue<int>("sonnum")>0)
            {
               UIUtils.CheckError(true, "请选择单位明细！");
            }
            var newAction = ObjectFactory.Create<PageAction>(typeof (ForeignCurrencyDetailAction));
            IHashObject parm = new HashObject();
            // All current page params are copied first; the row's typeid and the side-specific
            // values then override or add keys, with ntype 1 for receivables and 2 for payables.
            this.PageParams.CopyTo(parm);
            parm["btypeid"] = theRowData["typeid"].ToString();
            parm["ntype"] = PageParams["flag"].ToString() == "a" ? 1 : 2;
            parm["list"] = "1";
            parm["dtypeisvisible"] = this.PageParams.GetValue<bool>("dtypeisvisible", false);
            parm["dtypeid"] = this.PageParams.GetValue<string>("dtypeid", "");

            newAction.PageParams = parm;
            newAction.ExecuteModal();
        }
        internal void doShowStop( object sender, System.EventArgs e )
	    {
		    var theButton = sender as Button;
		    // The button caption holds the toggle state. When it shows the hide text, a click sets
		    // isshowall to false and switches the caption to the show text, and the reverse
		    // happens otherwise; the whole PageParams then drives the refresh.
		    if (theButton.Text == "不显示停用资料")
			    {
				    theButton.Text = "显示停用资料";
				    this.PageParams["isshowall"] = false;
			    }
		    else
			    {
				    theButton.Text = "不显示停用资料";
				    this.PageParams["isshowall"] = true;
			    }
		    this.Form.grid.Pager.Refresh(this.PageParams);
         
	    }

            internal void doRending( object sender, DataGridRowRenderingEventArgs e )
            {
                // Rows whose deleted field is 1 are drawn in blue text; all other rows keep the
                // default colour.
                if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                {
                    e.TextColor = "blue";
                }
            }
        public ArApCx_LineAction(ArApCx_LineForm form)
            : base(form)
        {

        }
        public ArApCx_LineAction()
        {

        }

        protected override ArApCx_LineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApCx_LineForm>("Account/ArApCx_Line.gaml");
        }
    }
}
