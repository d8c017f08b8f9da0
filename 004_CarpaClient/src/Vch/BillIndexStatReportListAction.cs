/*
 * Drives a tree-style bill statistics report whose grid layout depends on the "billtype" and
 * "showItem" page parameters. Initialize relabels or hides the unit columns by bill-type group and
 * decides whether the detail button shows. doFormLoading sets the grid config from billtype and
 * toggles eight type columns for the chosen statistic. doGridPagerRefresh reopens the condition
 * dialog and reloads the page with the merged parameters. doShowLine drills into a line report for
 * the selected row, and doShowDeatil asks for a date range before opening a detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class BillIndexStatReportListAction : ReportBasePager<BillIndexStatReportListForm, BillIndexStatReportListServiceProxy>
    {
        #region tales
        public override void Initialize()
        {
            base.Initialize();
            string billtype = PageParams["billtype"].ToString();

            // Wrapping both the list and the value in commas makes the match a whole-token match.
            // For example, billtype "11" becomes ",11,", which is found, while "1" becomes ",1,",
            // which is not found even though "11" is in the list.
            if (",305,11,215,45,402,403,140,142,139,160,12,46,".Contains(string.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "销售单位";
                Form.grid.FindColumn("mqty").Caption = "销售单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            else if (",34,6,144,146,400,401,126,161,".Contains(string.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "采购单位";
                Form.grid.FindColumn("mqty").Caption = "采购单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            else if (",9,14,201,202,21,17,187,188,".Contains(string.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "库存单位";
                Form.grid.FindColumn("mqty").Caption = "库存单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            else
            {
                // Bill types in none of the three groups have all four unit columns hidden,
                // including basefullname. The three captioned branches leave basefullname as the
                // layout defines it.
                Form.grid.FindColumn("munitfullname").IsVisible = false;
                Form.grid.FindColumn("mqty").IsVisible = false;
                Form.grid.FindColumn("rateralation").IsVisible = false;
                Form.grid.FindColumn("basefullname").IsVisible = false;
            }
            // Type "16" turns the detail button on only when the package-stat detail query
            // permission is held. The other listed types turn it on regardless of permissions. For
            // example, "305" shows the button and "9" does not.
            bool show = false;
            show = show || (billtype == "16" && Limit.LIMIT_PACKAGESTAT_DETAIL_QUERY);
            show = show || billtype == "305";
            show = show || billtype == "215";
            show = show || billtype == "11";
            show = show || billtype == "45";
            show = show || billtype == "34";
            show = show || billtype == "6";
            show = show || billtype == "400";
            show = show || billtype == "401";
            show = show || billtype == "402";
            show = show || billtype == "403";
            show = show || billtype == "12";
            show = show || billtype == "46";

            Form.ShowDeatil.IsVisible = show;
        }
        /// <summary>
        /// Counts how many times doFormLoading has run. On the first run, columns are toggled by
        /// position; on later runs, they are toggled by field name.
        /// </summary>
        private int count = 0;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="T:BillIndexStatReportListAction"/> class.
        /// </summary>
        /// /// <param name="form">The form.</param>
        public BillIndexStatReportListAction(BillIndexStatReportListForm form)
            : base(form)
        {
        }
        public BillIndexStatReportListAction()
        {
        }

        protected override BillIndexStatReportListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillIndexStatReportListForm>("Vch/BillIndexStatReportList.gaml");
        }
        #endregion
        #region 获得导出,打印权限

        public override bool ExportLimit()
        {
            // Type "16" uses the package-stat export and print permissions. Every other bill type
            // shares the general voucher-statistics permissions.
            return PageParams["billtype"].ToString()=="16"?Limit.LIMIT_QP_PACKAGESTAT_EXPORT:Limit.LIMIT_VCH_STAT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return PageParams["billtype"].ToString()=="16"?Limit.LIMIT_QP_PACKAGESTAT_PRINT:Limit.LIMIT_VCH_STAT_PRINT;
        }
        #endregion

        #region 查看树型账

        public void doShowLine(object sender, EventArgs e)
        {
            // A showItem of "5" drills by atype and "6" by btype, and any other value drills by
            // ptype. LineTraveler then opens BillIndexStatReportLineAction from the selected grid
            // row, keyed on "typeid".
            string selectitem = Form.showItem.Value.ToString();
            string columnname = "ptype";
            if (selectitem=="5")
                columnname = "atype";
            else if (selectitem == "6")
                columnname = "btype";
            var Ptype = new LineTraveler(columnname, "typeid", "00000");
            Ptype.ShowLine(
                Form.grid,
                ObjectFactory.Create<PageAction>(typeof(BillIndexStatReportLineAction), new object[0])
            );
        }
        #endregion

        //窗体初始化
        public void doFormLoading(object sender, EventArgs e)
        {
            // The config id is the numeric billtype, so each bill type keeps its own grid
            // configuration. Convert.ToInt32 throws if billtype is not numeric.
            Form.grid.ConfigID = Convert.ToInt32(PageParams["billtype"]);

            bool showgood = false;
            bool showatype = false;
            bool showatypeall = false;
            bool showbtype = false;
            bool showfy = false;
            bool showsr = false;
            bool showgdzc = false;
            bool showdtfy=false;
            string atype = "atypeall";
            // When showItem is absent it defaults to 1, so the later Convert calls always find the
            // key and fall into the goods branch.
            if (!PageParams.ContainsKey("showItem")) PageParams.Add("showItem", 1);
            //按单据类型统计
            if (Convert.ToInt32(PageParams["showItem"]) == 5)
            {
                // With showItem 5, the report name picks which account-type column shows. A name
                // not in the table keeps the default "atypeall".
                atype = doCheckAType(PageParams["repname"].ToString());
                if (atype == "atype")
                    showatype = true;
                else if(atype=="atypeall")
                    showatypeall = true;
                else if (atype == "fy")
                    showfy = true;
                else if (atype == "sr")
                    showsr = true;
                else if (atype == "zc")
                    showgdzc = true;
                else if (atype == "dtfy")
                    showdtfy = true;
            }
            else if (Convert.ToInt32(PageParams["showItem"]) == 6)
                showbtype = true;
            else//按品项统计
                showgood = true;

            //表格改变动态列初始化
            if (count == 0)
            {
                // These positions rely on the layout's first eight columns being, in order, the
                // same ptype, atypeall, btype, atype, fy, sr, gdzc and dtfy columns that the else
                // branch finds by name.
                Form.grid.Columns[0].IsVisible = showgood;
                Form.grid.Columns[1].IsVisible = showatypeall;
                Form.grid.Columns[2].IsVisible = showbtype;
                Form.grid.Columns[3].IsVisible = showatype;
                Form.grid.Columns[4].IsVisible = showfy;
                Form.grid.Columns[5].IsVisible = showsr;
                Form.grid.Columns[6].IsVisible = showgdzc;
                Form.grid.Columns[7].IsVisible = showdtfy;
            }
            else
            {
                // On later loads, DesignVisible is set through the "$name$typeid" field names
                // instead of column positions.
                Form.grid.FindColumn("$ptype$typeid").DesignVisible = showgood;
                Form.grid.FindColumn("$atypeall$typeid").DesignVisible = showatypeall;
                Form.grid.FindColumn("$btype$typeid").DesignVisible = showbtype;
                Form.grid.FindColumn("$atype$typeid").DesignVisible = showatype;
                Form.grid.FindColumn("$fy$typeid").DesignVisible = showfy;
                Form.grid.FindColumn("$sr$typeid").DesignVisible = showsr;
                Form.grid.FindColumn("$gdzc$typeid").DesignVisible = showgdzc;
                Form.grid.FindColumn("$dtfy$typeid").DesignVisible = showdtfy;
            }
            count++;
        }
        //检查是不是按单据类型统计
        public string doCheckAType(string repname)
        {
            return GetAtypeType(repname);
        }
        private string GetAtypeType(string repname)
        {
            string showatype = "atypeall";
            string[] atypeinfo = { 
                                     "收款单,atype",
                                     "付款单,atype",
                                     "转款单,atype",
                                     "费用单,fy",
                                     "现金费用单,fy",
                                     "固定资产(项目)折旧单,fy",
                                     "其他收入单,sr",
                                     "固定资产(项目)购买单,zc",
                                     "固定资产(项目)变卖单,zc",
                                     "待摊费用发生,dtfy",
                                     "待摊费用摊销,dtfy",
                                     "固定资产增加单,zc",
                                     "固定资产减少单,zc",
                                     "固定资产折旧单(新),fy"
                                 };
            // The table side is trimmed but repname is not, and the loop does not stop at a match,
            // so the last matching entry would win. Each name appears once here; for example
            // "现金费用单" yields "fy".
            for (int i = 0; i < atypeinfo.Length; i++)
            {
                string[] s = atypeinfo[i].ToString().Split(',');
                if (repname == s[0].ToString().Trim())
                {
                    showatype = s[1];
                }
            }
            return showatype;
        }

        /// <summary>
        /// Copies the current form values into the input dialog's parameters, marks them with notre
        /// = 1 and passes cz through, then runs the dialog modally. The Ok handler updates the
        /// title and refreshes this page with the dialog's choices.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject par = new HashObject();
            par = Form.SaveData();
            par["notre"] = 1;
            par["cz"] = PageParams.GetValue<string>("cz");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillIndexStatReportInputAction), new object[0]);
            action.PageParams = par;
            action.ExecuteModal();



            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject ipar = action.Form.SaveData();
                    Form.lblTitle.Text = ipar["repname"].ToString() + "统计【树型表】";

                    Form.Title = ipar["repname"].ToString() + "统计【树型表】";

                    // The dialog values are written into PageParams first, and then PageParams is
                    // copied back. As a result, ipar holds every page key, with the dialog's
                    // values winning wherever both sides had the key.
                    ipar.CopyTo(PageParams);
                    PageParams.CopyTo(ipar);
                    // When cz is "1", only the parameters sent to the refresh get billtype "16".
                    // PageParams was already copied before this line, so it keeps the earlier
                    // billtype.
                    if (par["cz"].ToString() == "1")//统计报表调整中选择特殊库存，刷新父窗体
                    {
                        ipar["billtype"] = "16";//如果是特殊库存转换业务，就传入特殊库存的account_type；
                    }
                    // Reloads the same Url with the merged parameters, so the page rebuilds under
                    // the new billtype and showItem.
                    Form.Refresh(
                          Form.Url,
                          ipar);
                };
        }
        //根据条件设置某些列是否可见
        void setColumnIsVisible()
        {
            int billType = Convert.ToInt32(PageParams["billtype"]);
            // Bill types 18, 5 and 10 hide the ShowLine button.
            if (new int[] { 18, 5, 10 }.Contains(billType))
                Form.ShowLine.IsVisible = false;
            //显示总代退货数量控制
            if (Convert.ToInt32(PageParams["showItem"]) == 4)
            {
                Form.grid.FindColumn("nrtotal").IsVisible = true;
                Form.grid.FindColumn("nctotal").IsVisible = true;
            }
            else
            {
                Form.grid.FindColumn("nrtotal").IsVisible = false;
                Form.grid.FindColumn("nctotal").IsVisible = false;
            }
            //根据统计选项改变查询框中的值
            Form.showItem.Value = PageParams["showItem"].ToString();
            Form.repname.Value = PageParams["repname"].ToString();

            bool showqty = false;
            bool showrqty = false;
            bool showcqty = false;
            bool shownprice = false;
            bool showcost = false;
            bool showntaxtotal = false;
            bool showntotal = false;
            string nprice = "单价";
            string ntotal = "金额";
            string ntaxtotal = "金额";
            //显示数量
            if (PageParams["showItem"].ToString() == "1" || PageParams["showItem"].ToString() == "2" || PageParams["showItem"].ToString() == "3" || PageParams["showItem"].ToString() == "7" || PageParams["showItem"].ToString() == "10")
            {
                showqty = true;
            }
            //显示退货数量
            if (PageParams["showItem"].ToString() == "4" || PageParams["showItem"].ToString() == "8")
            {
                showrqty = true;
                showcqty = true;
            }
            //显示金额
            if (PageParams["showItem"].ToString() == "1" || PageParams["showItem"].ToString() == "2" || PageParams["showItem"].ToString() == "10")
            {
                shownprice = true;
                showntotal = true;
            }
            //显示成本
            if (PageParams["showItem"].ToString() == "1" || PageParams["showItem"].ToString() == "3" || PageParams["showItem"].ToString() == "10")
                showcost = true;
            //显示折扣
            if (PageParams["showItem"].ToString()=="5" || PageParams["showItem"].ToString() == "6")
            {
                showntaxtotal = true;
            }
            // Only showItem 1 and 10 switch the three captions to their pre-tax and tax-inclusive
            // wording. Every other value keeps "单价" and "金额".
            if (Convert.ToInt32(PageParams["showItem"]) == 1||PageParams["showItem"].ToString()=="10")
            {
                nprice = "税前单价";
                ntotal = "税前金额";
                ntaxtotal = "价税合计";
            }
            Form.grid.FindColumn("qty").IsVisible = showqty;
            Form.grid.FindColumn("rqty").IsVisible = showrqty;
            Form.grid.FindColumn("cqty").IsVisible = showcqty;
            Form.grid.FindColumn("nprice").IsVisible = shownprice;
            Form.grid.FindColumn("total").IsVisible = showntaxtotal;
            Form.grid.FindColumn("ntotal").IsVisible = showcost;
            Form.grid.FindColumn("ntaxtotal").IsVisible = showntotal;
            Form.grid.FindColumn("nprice").Caption = nprice;
            Form.grid.FindColumn("ntotal").Caption = ntotal;
            Form.grid.FindColumn("ntaxtotal").Caption = ntaxtotal;
        }

        /// <summary>
        /// 明晰
        /// </summary>
        internal void doShowDeatil(object sender, EventArgs e)
        {
            string billtype;
            var com = Form.grid.SelectedRowData;
            // Without a selected row the method returns before creating any page.
            if (com == null)
                return;
            billtype = PageParams["billtype"].ToString();
            PageAction DetailAction = null;
            // Bill type "16" opens DisassemBleDeatilAction, and every other type opens
            // BillStatReortDetailAction. In both cases the date range comes from the
            // DisassemBleInputAction dialog.
            if (billtype == "16")
                DetailAction = ObjectFactory.Create<PageAction>(typeof(DisassemBleDeatilAction), new object[0]);
            else
                DetailAction = ObjectFactory.Create<PageAction>(typeof(BillStatReortDetailAction), new object[0]);

            PageAction conditionSelectAction = ObjectFactory.Create<PageAction>(typeof(DisassemBleInputAction), new object[0]);
            // The handler is attached before ExecuteModal, so it is in place when the dialog's Ok
            // fires.
            conditionSelectAction.Form.Ok += (isender, ie) =>
            {
                IHashObject ipar = conditionSelectAction.Form.SaveData();
                // Cloning leaves the grid's own query parameters untouched while the row id, name,
                // date range and deatiltype are added for the detail page.
                IHashObject par = Form.grid.Pager.QueryParams.Clone();
                par["ptypeid"] = Form.grid.SelectedRowData["typeid"];
                par["fullname"] = Form.grid.SelectedRowData["fullname"];
                par["begindate"] = ipar["startdate"];
                par["enddate"] = ipar["enddate"];
                par["deatiltype"] = ipar["deatiltype"];
                par.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            };
            // The dialog receives billtype before it opens, so it can depend on the same bill type
            // as this report.
            conditionSelectAction.PageParams["billtype"] = PageParams["billtype"];
            conditionSelectAction.ExecuteModal();
        }
    }
}
