/*
 * Drives a sales-statistics tree report page. Its grid, title, permissions and drill-downs change
 * with the "inputType" page parameter (B, P, K, E, BR, S, A). Initialize and doFormLoading set up
 * columns, buttons and the grid configuration id from PageParams and server context flags. Most
 * toolbar handlers flip a display toggle (stopped records, red-reversed bills, discount amounts,
 * zero sales) and refresh the pager with the changed query key. Drill-down handlers build
 * parameter sets and open other page actions, while doRed and doGridPagerRefresh write back into
 * PageParams so later queries carry the current settings.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 销售统计形态
    /// </summary>
    public class StatTypeListBaseAction : ReportBasePager<StatTypeListBaseForm, StatTypeListBaseServiceProxy>
    {
        //是否显示停用资料
        private bool showStopped = false;
        //是否显示销售为零的记录
        private bool showZero = false;

        /// <summary>
        /// Helper that handles the bill-type selection; it is created in Initialize, so doBillType
        /// relies on Initialize having run first.
        /// </summary>
        private Stat statClient;

        public StatTypeListBaseAction(StatTypeListBaseForm form) : base(form) { }

        public StatTypeListBaseAction() { }

        protected override StatTypeListBaseForm CreateForm()
        {
            // Builds the form from the GAML layout at this relative path rather than creating
            // controls in code.
            return GamlReader.LoadForm<StatTypeListBaseForm>("Stat/StatTypeListBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat();
            //判断业务类型
            string inputType = PageParams.GetValue<string>("inputType", "B");        
            string title = string.Empty;
            //判断成本价权限
            bool bCostPriceVisible = Convert.ToBoolean(ServerContext["costpriceVisible"]);
            //判断含税金额可见权限
            bool bSum_costTotalVisible = Convert.ToBoolean(ServerContext["sum_costTotalVisible"]);
            // Every type except P hides the unit selector and applies the gift-column flags; P
            // instead shows customassist. S also relabels the typeid captions and hides the
            // discount button, and A hides the summary-detail button.
            switch (inputType)
            {
                case "B":
                    title = "客户销售统计树型表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
                case "P":
                    title = "商品销售统计树型表";
                    Form.grid.Columns["customassist"].IsVisible = true;
                    break;
                case "K":
                    title = "仓库销售统计树型表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
                case "E":
                    title = "职员销售统计树型表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
                case "BR":
                    title = "业务员统计树形表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
                case "S":
                    title = "业务员销售统计树型表";
                    Form.unit.IsVisible = false;
                    Form.btnpreferencemoney.IsVisible = false;
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayCaptions = "业务员编号,业务员名称";
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
                case "A":
                    title = "地区销售统计树型表";
                    Form.btnSaleTotalDetail.IsVisible = false;
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = bCostPriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = bSum_costTotalVisible;
                    break;
            }
            Form.Title = title;
            Form.lblReport.Text = title;
            // The suffix is appended after Form.Title and lblReport are set, so only the printed
            // report name carries it: "(折前)" when chkDiscountQuery is "1", otherwise "(折后)".
            title += PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";
            //打印内容
            Form.tReport.ReportName = title;


            // Shows the queried range; for example, startDate X and endDate Y give "(X至Y)", and
            // missing dates leave empty text on either side of "至".
            Form.lbldata.Text = "(" + PageParams.GetValue<string>("startDate", "") + "至" + PageParams.GetValue<string>("endDate", "") + ")";
            
            // The label names the action the next click takes: with the default chkRed "0",
            // red-reversed bills are hidden, so the button offers to show them.
            Form.btnRed.Text = (PageParams.GetValue<string>("chkRed", "0") == "0" ? "显示红冲单据" : "不显示红冲单据");
            // Same labelling convention, but doDelView toggles from the showStopped field rather
            // than re-reading this parameter.
            Form.btnDelView.Text = (PageParams.GetValue<int>("delView", 0) == 0 ? "显示停用资料" : "不显示停用资料");
            // The monthly breakdown is offered only for the product view (P), and only with the
            // monthly-comparison permission.
            Form.btnMonth.IsVisible= (inputType=="P"&&Limit.LIMIT_SALE_MONTH_COMP);
            // An empty or missing billType falls back to a fixed comma-separated list of bill type
            // codes.
            Form.billType.Value = (PageParams.GetValue<string>("billType", "") == "")
                            ? "11,141,45,305,160,215" : PageParams.GetValue<string>("billType");

            // Without the cost-price permission, each cost and gross-profit column below renders
            // "****" in place of its value; with the permission, the replacement text is empty.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_costTotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli_qz"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["pjlirun"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["giftprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["giftcosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            string chkPe = PageParams.GetValue<string>("chkPe", "");
            // Shown only when chkPf is the string "1" and the server flag's text is exactly
            // "True"; doGridPagerRefresh re-evaluates this after each new query.
            Form.grid.Columns["advantagetotal"].IsVisible = PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";
            // Needs both the chkPf edition check in IfShowPricetotal and the server's
            // pricetotalVisible flag.
            Form.grid.Columns["pricetotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";
            // Applies discount-column and button visibility from the current toggle value; the
            // same method runs again after the refresh in dopreferencemoney.
            displaypreferencemoney();

        }
        
        //优惠金额可见状态显示设置
        private void displaypreferencemoney()
        {
               //判断业务类型
            string inputType = PageParams.GetValue<string>("inputType", "B");
            // In C#, the non-short-circuit | binds tighter than &&, so this reads (B or E or BR or
            // A) and toggle == 1. For example, P with toggle 1 hides the column, and so does E
            // with toggle 0.
            if (inputType == "B" | inputType == "E" | inputType == "BR" | inputType == "A" && Convert.ToInt32(Form.Displaydopreferencemoney.Value) == 1)
            {
                Form.grid.Columns["preferencemoney"].IsVisible = true;
            }
            else
            {
                Form.grid.Columns["preferencemoney"].IsVisible = false;
                       
            }
            // Hides the toggle button for stock, product and BR views; the S view's button is
            // hidden in Initialize.
            if (inputType == "K" || inputType == "P"||inputType == "BR")
            {
                Form.btnpreferencemoney.IsVisible = false;
            }
          
        }

        public override bool ExportLimit()
        {
            string inputType = PageParams.GetValue<string>("inputType", "B");
            // Maps each inputType to its export permission, reading the Limit values each time the
            // method is called.
            Dictionary<string, bool> exportlimitDict = new Dictionary<string, bool>()
                {
                    { "B", Limit.LIMIT_CLIENT_SALE_STAT_EXPORT },
                    { "P", Limit.LIMIT_GOODS_SALE_STAT_EXPORT },
                    { "K", Limit.LIMIT_STOCK_SALE_STAT_EXPORT },
                    { "E", Limit.LIMIT_EMPLOYEE_SALE_STAT_EXPORT  },
                    { "BR", Limit.LIMIT_STATISTICALREPORTBYSALESMAN_EXPORT },
                    { "A", Limit.LIMIT_AREA_SALE_STAT_EXPORT },
                    { "S", Limit.LIMIT_SALESMAN_SEARCH_EXPORT },
                };
            bool b;
            // An inputType that has no entry in the table falls back to the base class result.
            if (exportlimitDict.TryGetValue(PageParams.GetValue<string>("inputType", "B"), out b))
            {
                return b;
            }
            return base.PrintLimit();
        }

        public override bool PrintLimit()
        {
            string inputType = PageParams.GetValue<string>("inputType", "B");
            // Same lookup as ExportLimit, but against the print permissions.
            Dictionary<string, bool> printlimitDict = new Dictionary<string, bool>()
            {
                { "B", Limit.LIMIT_CLIENT_SALE_STAT_PRINT },
                { "P", Limit.LIMIT_GOODS_SALE_STAT_PRINT },
                { "K", Limit.LIMIT_STOCK_SALE_STAT_PRINT },
                { "E", Limit.LIMIT_EMPLOYEE_SALE_STAT_PRINT  },
                { "BR",Limit.LIMIT_STATISTICALREPORTBYSALESMAN_PRINT },
                { "A", Limit.LIMIT_AREA_SALE_STAT_PRINT },
                { "S", Limit.LIMIT_SALESMAN_SEARCH_PRINT },
            };
            bool b;
            if (printlimitDict.TryGetValue(PageParams.GetValue<string>("inputType", "B"), out b))
            {
                return b;
            }
            return base.PrintLimit();
        }

        private bool IfShowPricetotal()
        {
            // True only when chkPf is the string "1" and AppUtilsClient.produceName is V3 or A8.
            return PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8");
        }

        #region Event  Bind

        /// <summary>
        /// 显示和隐藏停用资料
        /// </summary>
        public void doDelView(object sender, EventArgs e)
        {
            // The toggle state lives only in showStopped; the refresh is handed a new HashObject
            // holding just the delView key.
            showStopped = !showStopped;
            Form.GetControl<Button>("btnDelView").Text = (showStopped ? "不显示停用资料" : "显示停用资料");
            IHashObject hashParams = new HashObject();
            hashParams["delView"] = (showStopped ? 1 : 0);
            Form.GetControl<DataGrid>("grid").Pager.Refresh(hashParams);
        }

        public void doRed(object sender, EventArgs e)
        {
            int chkRed = 0;
            // The current state is read from the pager's live query parameters, so it reflects the
            // last query actually run.
            IHashObject hashParams = Form.grid.Pager.QueryParams;
            IHashObject hashNewParams = new HashObject();

            chkRed = hashParams.GetValue<int>("chkRed");

            //判断是否显示红冲 1:显示  0:不显示
            if (chkRed == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                hashNewParams["chkRed"]=0;
                // Mirrors the new state into PageParams, because doGridPagerRefresh copies
                // PageParams["chkRed"] into its next query.
                PageParams["chkRed"] = 0;
                Form.grid.Pager.Refresh(hashNewParams);
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                hashNewParams["chkRed"] = 1;
                PageParams["chkRed"] = 1;
                Form.grid.Pager.Refresh(hashNewParams);
            }
        }
 

        public void doBillType(object sender, EventArgs e)
        {
            // Delegates to the Stat helper, passing the whole form.
            statClient.doBillType(Form);
        }

        /// <summary>
        /// 月份统计
        /// </summary>
        public void doMonth(object sender, EventArgs e)
        {
               // Cloned so that setting parid and flag for the month page does not alter this
               // grid's own query parameters.
               IHashObject hashParams= Form.grid.Pager.QueryParams.Clone();
            // ToUpper lets lowercase codes match the cases below; unlike the PageParams reads
            // elsewhere, no default is supplied here.
            string inputType=hashParams.GetValue<string>("inputType").ToUpper();

            string column = "ptype";//要显示的资料简称
            //判断当前交易的业务类型,调用0000资料类型
            string defaultTypeid = "00000";
            // Chooses the base-info kind and its root id. S, E and BR all use employee with
            // "00001", the rest use "00000", and an unknown code keeps ptype and "00000".
            switch (inputType)
            {
                case "P":
                    column = "ptype";
                    defaultTypeid = "00000";//商品信息类型id
                    break;
                case "B":
                    column = "btype";
                    defaultTypeid = "00000";//客户信息类型id
                    break;
                case "S":
                case "E":
                case "BR":
                    column = "employee";
                    defaultTypeid = "00001";//职员信息类型id
                    break;
                case "K":
                    column = "stock";
                    defaultTypeid = "00000";//仓库
                    break;
                case "A":
                    column = "areatype";
                    defaultTypeid = "00000";//区域档案
                    break;
            }
            //再判断选中行是要取哪个typeid
            var row = Form.grid.SelectedRowData;
            // Does nothing when no grid row is selected.
            if (null == row) return;

            // The callback receives whether the user chose all records. If so, the month page
            // starts at the root id; otherwise it starts at the row's typeid. For example, a B row
            // with select-all sends parid "00000".
            CommonHelper.GetLineMoreCondition(column, row["typeid"].ToString(), (IsSelectAll) =>
            {
                hashParams["parid"] = IsSelectAll ? defaultTypeid : row["typeid"].ToString();
                PageAction statTypeListPageAction = ObjectFactory.Create<PageAction>(typeof(StatTypeMonthWaveListBaseAction));
                hashParams["flag"] = "sale";//这个是为了从一处点击查看单据，返回这里(销售统计)，再换另一处，保证上次的参数传过去，而存放的属性
                statTypeListPageAction.PageParams = hashParams;
                // Opens the monthly wave page as an MDI child with the modified clone.
                statTypeListPageAction.ExecuteMDI();
            });


        }

        //查看往来
        public void doShowLine(object sender, EventArgs e)
        {            
            // Unlike doMonth, this reads the form's PageParams and uses a separate base-info name
            // per employee view: salesman for S, employee for E, employee1 for BR.
            IHashObject hashParams = Form.PageParams;
            string inputType=hashParams.GetValue<string>("inputType").ToUpper();
            
            string column = "ptype";//要显示的资料简称         
            string defaultTypeid = "00000";
            switch (inputType)
            {
                case "P":
                    column = "ptype";
                    defaultTypeid = "00000";//商品信息类型id
                    break;
                case "B":
                    column = "btype";
                    defaultTypeid = "00000";//客户信息类型id
                    break;
                case "S":
                    column = "salesman";
                    defaultTypeid = "00001";//业务员信息类型id
                    break;
                case "E":
                    column = "employee";
                    defaultTypeid = "00001";//职员信息类型id
                    break;
                case "BR":
                    column = "employee1";
                    defaultTypeid = "00001";//职员信息类型id
                    break;
                case "K":
                    column = "stock";
                    defaultTypeid = "00000";//仓库
                    break;
                case "A":
                    column = "areatype";
                    defaultTypeid = "00000";//区域档案
                    break;

            }
            // The traveler receives the base-info kind, the parent key "parid", the row key
            // "typeid" and the root id, and opens the selected row in StatTypeLineBaseAction.
            new LineTwoTraveler(column, "parid", "typeid", defaultTypeid).ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeLineBaseAction)));
        }      
        /// <summary>
        /// 查看详细商品
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            // Drills into item detail keyed by parid and typeid, handing StatTypeDetailBaseAction
            // the grid and this form's action.
            new DetailTwoTraveler("parid", "typeid")
                .ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction)), Form.Action);
        }
        /// <summary>
        /// 查看汇总明细
        /// </summary>
        public void doSaleTotalDetail(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(SaleTypeGatherDetailBaseAction));
            IHashObject hashParams = Form.grid.Pager.QueryParams;
            // Exposes the current explain value under the key "zy" as well, before the pager's
            // query parameters are handed to the summary-detail page.
            hashParams["zy"] = hashParams["explain"];
            pageAction.PageParams = hashParams;
            pageAction.ExecuteMDI();
        }

        /// <summary>
        /// 设置行号
        /// </summary>
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
          // Row numbering is delegated to the shared traveler.
          new GetRowNoTraveler().GetRowNo(sender, e);
        }

        /// <summary>
        /// 设置数据列表dynamictip
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Hover tips are delegated to the shared traveler.
            new SetTipListTraveler().Set(sender, e);        
        }

        //行数据改色
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Deleted is checked first, so a row that is both deleted and red-reversed (redword 2)
            // shows blue; all other rows keep the default color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)//蓝色
            {
                e.TextColor = "#0000ff";
            }
            else if ((e.RowData as IHashObject).GetValue<int>("redword") == 2)//红色
            {
                e.TextColor = "#ff0000";
            }
        }

        /// <summary>
        /// GAML文件加载
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Indexed without a default, unlike the other inputType reads in this class.
            string inputType = PageParams["inputType"].ToString();
            string typename = string.Empty;
            int configID = 0;
            // Base id per type: B 1000, P 2000, K 3000, A 5000, E and BR 6000, S 7000. An unknown
            // type leaves 0 and an empty TypeName on the typeid column.
            switch (inputType)
            { 
                case "B":
                    typename = "jtype";
                    configID += 1000;
                    break;
                case "P":
                    typename = "ptype";
                    configID += 2000;
                    break;
                case "K":
                    typename = "ktype";
                    configID += 3000;
                    break;
                case "S":
                    typename = "etype";
                    configID += 7000;
                    break;
                case "E":
                case "BR":
                    typename = "etype";
                    configID += 6000;
                    break;
                case "A":
                    typename = "areatype";
                    configID += 5000;
                    break;
            }
            ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = typename;
            //如果是非西娃用户,[商品简称]显示DisplayFields="usercode,fullname,entrycode,standard,type,area"
            if (!Form.grid.AllowXiWa && inputType == "P")
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area";
            //如果是西娃用户,[商品简称]显示DisplayFields="usercode,fullname"
            if (Form.grid.AllowXiWa && inputType == "P")
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname";
            // Option digits are added on top: discount query 100, chkPe 10, chkPf 1. For example,
            // P with chkDiscountQuery and chkPf true gives 2000 + 100 + 1 = 2101, so each view and
            // option combination has a distinct ConfigID.
            configID += PageParams.GetValue<bool>("chkDiscountQuery", false) ? 100 : 0;
            configID += PageParams.GetValue<bool>("chkPe", false) ? 10 : 0;
            configID += PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;
            Form.grid.ConfigID = configID;
        }

        /// <summary>
        /// 刷新表格和缓存
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject hashParams = new HashObject();
            // The query dialog gets a copy of the page parameters, with notre set to 1, so
            // PageParams itself is not touched until OK.
            PageParams.CopyTo(hashParams);
            hashParams["notre"] = 1;//是否显示红冲单据  1:显示  0:不显示
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction));
            action.PageParams = hashParams;
            action.ExecuteModal();
            // On OK, the dialog's saved values are normalized into the shapes the report query
            // uses, merged with PageParams, and then the grid is refreshed.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject returnParams = action.Form.SaveData();
                    Form.lbldata.Text ="("+ returnParams["startDate"].ToString() + "至" + returnParams["endDate"].ToString()+")";
                    // Here chkPf is compared with "True" rather than the "1" used in Initialize.
                    Form.grid.Columns["advantagetotal"].IsVisible = returnParams.GetValue<string>("chkPf", "") == "True" && ServerContext["advantagetotalVisible"].ToString() == "True";
                    //含税金额可见
                    Form.grid.Columns["pricetotal"].IsVisible = returnParams.GetValue<string>("chkPf", "") == "True" && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") && ServerContext["pricetotalVisible"].ToString() == "True";

                    // parid becomes the id chosen for the current view, or that view's root id
                    // when none was chosen.
                    returnParams["parid"] = this.returnParams(returnParams, PageParams.GetValue<string>("inputType", "B"));
                    returnParams["chkPf"] = returnParams.GetValue<int>("chkPf", 0);
                    // chkXs becomes 1 only when the key is present and its value is neither "0"
                    // nor "False"; a missing key gives 0.
                    returnParams["chkXs"] = (returnParams.ContainsKey("chkXs") && returnParams.GetValue<string>("chkXs")!="0"&&returnParams.GetValue<string>("chkXs")!="False" ? 1:0);
                    // The red-bill state comes from the page, not the dialog, so doRed's last
                    // choice survives the new query.
                    returnParams["chkRed"] = PageParams["chkRed"];
                    returnParams["sfullname"] = returnParams.GetValue<string>("sfullname", "");
                    returnParams["pfullname"] = returnParams.GetValue<string>("pfullname", "");
                    returnParams["dealbfullname"] = returnParams.GetValue<string>("dealbfullname", "");
                    returnParams["bfullname"] = returnParams.GetValue<string>("bfullname", "");
                    returnParams["efullname"] = returnParams.GetValue<string>("efullname", "");
                    returnParams["kfullname"] = returnParams.GetValue<string>("kfullname", "");
                    returnParams["dfullname"] = returnParams.GetValue<string>("dfullname", "");
                    returnParams["areafullname"] = returnParams.GetValue<string>("areafullname", "");
                    // chkPe comes from this form's discount toggle rather than from the dialog.
                    returnParams["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
                    // The first copy writes the new conditions into PageParams; the second fills
                    // returnParams with page-only keys such as inputType, so both end up holding
                    // the merged set.
                    returnParams.CopyTo(PageParams);
                    PageParams.CopyTo(returnParams);
                    //刷新表格，设置缓存

                    GridPagerRefresh.doGridPagerRefresh(returnParams, null, null, this.Form.grid);

                };
                         
        }
        /// <summary>
        /// 类型传参
        /// </summary>
        private string returnParams(IHashObject hashParams, string inputType)
        {
            string returnString = "";
            // An empty selection maps to the root id: "00001" for S and E (etypeid) and BR
            // (etypeid1), "00000" for the others. An unmatched code returns "".
            switch (inputType.ToUpper())
            {
                case "P":
                    returnString = (hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString());
                    break;
                case "B":
                    returnString = (hashParams["dealbtypeid"].ToString() == "" ? "00000" : hashParams["dealbtypeid"].ToString());
                    break;
                case "S":
                case "E":
                    returnString = (hashParams["etypeid"].ToString() == "" ? "00001" : hashParams["etypeid"].ToString());
                    break;
                case "BR":
                    returnString = (hashParams["etypeid1"].ToString() == "" ? "00001" : hashParams["etypeid1"].ToString());
                    break;
                case "K":
                    returnString = (hashParams["ktypeid"].ToString() == "" ? "00000" : hashParams["ktypeid"].ToString());
                    break;
                case "D":
                    returnString = (hashParams["dtypeid"].ToString() == "" ? "00000" : hashParams["dtypeid"].ToString());
                    break;
                case "A":
                    returnString = (hashParams["atypeid"].ToString() == "" ? "00000" : hashParams["atypeid"].ToString());
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// 是否显示成本价选项变更
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject hashParams = Form.SaveData();
            // SaveData collects the form's current inputs, and the unit selector's value is added
            // as unitconvert before the grid reloads.
            hashParams["unitconvert"] = Form.unit.Value.ToString() ;
            Form.grid.Pager.Refresh(hashParams);
        }

        /// <summary>
        /// 显示优惠金额
        /// </summary>
        internal void dopreferencemoney(object sender, EventArgs e)
        {
          // Flips the toggle between 0 and 1 and relabels the button to match the new state.
          int   displaypreferencemoney = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
          if (displaypreferencemoney == 0)
          {
              Form.Displaydopreferencemoney.Value = 1;
              Form.btnpreferencemoney.Text = "毛利不含抹零金额";
          }
          else
          {
              Form.Displaydopreferencemoney.Value = 0;
              Form.btnpreferencemoney.Text = "毛利包含抹零金额";
          }

            IHashObject hashParams = new HashObject();
            hashParams["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
            // Only chkPe is passed; the callback reruns displaypreferencemoney once the refresh
            // completes, so column visibility follows the new toggle.
            Form.grid.Pager.Refresh(hashParams, () => { this.displaypreferencemoney(); });

        }

        //查询条件

        internal void doShowQuery(object sender, EventArgs e)
        {
            // Opens the query-conditions page modally and assigns it this page's PageParams object
            // directly.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueyConditionsAction));
            action.PageParams = PageParams;
            action.ExecuteModal();
        }

        #region 优惠金额可见状态
        //优惠金额可见状态
        //每个商品类型检查是否具有显示优惠金额权限 
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            //判断业务类型
            string inputType = PageParams.GetValue<string>("inputType", "B");
            // Runs after each data bind and sets DesignVisible. Here S joins B, E and A while BR
            // is not listed, and only K and P lose the button.
            if ((inputType == "B" | inputType == "E" | inputType == "A"|| inputType == "S") && Convert.ToInt32(Form.Displaydopreferencemoney.Value) == 1)
            {
                Form.grid.Columns["preferencemoney"].DesignVisible = true;
            }
            else
            {
                Form.grid.Columns["preferencemoney"].DesignVisible = false;            
            }
            if (inputType == "K" || inputType == "P" )
            {
                Form.btnpreferencemoney.IsVisible = false;
            }
           
        }
        #endregion

        //是否显示销售金额为零的记录
        internal void doShowZero(object sender, EventArgs e)
        {

            // DisplayZero holds 0 or 1, where 1 shows zero-sales rows; the new value is sent to
            // the query as chkXs.
            int displayzero = Convert.ToInt32(Form.DisplayZero.Value);
            if (displayzero == 1)
            {
                Form.DisplayZero.Value = 0;
                Form.btnShowZero.Text = "显示销售为零";
            }
            else
            {
                Form.DisplayZero.Value = 1;
                Form.btnShowZero.Text = "不显示销售为零";
            }

            IHashObject hashParams = new HashObject();
            hashParams["chkXs"] = Convert.ToInt32(Form.DisplayZero.Value);
            Form.grid.Pager.Refresh(hashParams);

        }
        #endregion
    }
}
