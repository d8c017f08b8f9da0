using System;
using System.ComponentModel;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.ReportSelectorBase;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 销售统计排行榜: the ranking page that the stock-status dialogs' six ranking handlers and the
    /// query dialogs (QueryTypeInputAction, QueryTypeDraftInputAction, flag "1") open, by inputType
    /// (P product, B client, K stock, E employee, D department, A area). The ranking twin of
    /// StatTypeLineBaseAction: its handlers do what the twin's of the same name do, over this form.
    /// </summary>
    public class StatTypeLineBasePhAction : ReportBasePager<StatTypeLineBasePhForm, StatTypeLineBasePhServiceProxy>
    {
        public StatTypeLineBasePhAction(StatTypeLineBasePhForm form)
            : base(form)
        {
        }

        public StatTypeLineBasePhAction()
        {
        }

        protected override StatTypeLineBasePhForm CreateForm()
        {
            return GamlReader.LoadForm<StatTypeLineBasePhForm>("Stat/StatTypeLineBasePh.gaml");
        }

        /// <summary>
        /// The ranking's caption by inputType, as the stock-status dialog's handlers name them.
        /// </summary>
        static readonly Dictionary<string, string> captions = new Dictionary<string, string>
        {
            { "P", "商品销售统计排行榜" }, { "B", "客户销售统计排行榜" }, { "K", "仓库销售统计排行榜" },
            { "E", "职员销售统计排行榜" }, { "D", "部门销售统计排行榜" }, { "A", "地区销售统计排行榜" },
        };

        static readonly string[] costColumns = { "costprice", "sum_costtotal", "sum_maoli", "sum_maolilu", "maoli_qz", "pjlirun" };

        public override void Initialize()
        {
            base.Initialize();
            string inputType = PageParams.GetValue<string>("inputType", "B");
            string captionStr;
            captions.TryGetValue(inputType, out captionStr);
            captionStr = captionStr ?? string.Empty;
            Form.lblReport.Text = captionStr;
            Form.Title = captionStr;
            captionStr += PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";
            Form.tReport.ReportName = captionStr;
            if (inputType == "B" || inputType == "K" || inputType == "E" || inputType == "A")
                Form.unit.IsVisible = false;
            Form.btnMonth.IsVisible = inputType == "P" && Limit.LIMIT_SALE_MONTH_COMP;
            Form.btnPrice.IsVisible = inputType == "E";
            Form.btnSaleTotalDetail.IsVisible = inputType != "A";
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startDate") + "至" + PageParams.GetValue<string>("endDate") + ")";
            Form.limitCostPrice.Value = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            Form.btnRed.Text = PageParams.GetValue<string>("chkRed", "0") == "0" ? "显示红冲单据" : "不显示红冲单据";
            Form.billType.Value = PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160" : PageParams.GetValue<string>("billType");
            Form.ptypecategoryid.Value = PageParams.GetValue<string>("ptypecategoryid", "");
            SetCostReplaceText(Limit.LIMIT_CHECKCOSTPRICE);
            displaypreferencemoney();
        }

        /// <summary>
        /// Without the cost right the cost and margin columns show **** (the twin's rule).
        /// </summary>
        private void SetCostReplaceText(bool canSee)
        {
            foreach (string name in costColumns)
            {
                Column column = Form.grid.FindColumn(name);
                if (column != null) column.ReplaceText = canSee ? "" : "****";
            }
        }

        public override bool ExportLimit()
        {
            switch (PageParams.GetValue<string>("inputType", "B"))
            {
                case "B": return Limit.LIMIT_CLIENT_SALE_STAT_EXPORT;
                case "P": return Limit.LIMIT_GOODS_SALE_STAT_EXPORT;
                case "K": return Limit.LIMIT_STOCK_SALE_STAT_EXPORT;
                case "E": return Limit.LIMIT_EMPLOYEE_SALE_STAT_EXPORT;
                case "A": return Limit.LIMIT_AREA_SALE_STAT_EXPORT;
                default: return base.PrintLimit();
            }
        }

        public override bool PrintLimit()
        {
            switch (PageParams.GetValue<string>("inputType", "B"))
            {
                case "B": return Limit.LIMIT_CLIENT_SALE_STAT_PRINT;
                case "P": return Limit.LIMIT_GOODS_SALE_STAT_PRINT;
                case "K": return Limit.LIMIT_STOCK_SALE_STAT_PRINT;
                case "E": return Limit.LIMIT_EMPLOYEE_SALE_STAT_PRINT;
                case "A": return Limit.LIMIT_AREA_SALE_STAT_PRINT;
                default: return base.PrintLimit();
            }
        }

        #region 抹零金额
        private void displaypreferencemoney()
        {
            string inputType = PageParams.GetValue<string>("inputType", "B");
            Column column = Form.grid.FindColumn("preferencemoney");
            if (column != null)
                column.IsVisible = inputType != "K" && inputType != "P" && Convert.ToString(Form.Displaydopreferencemoney.Value) == "1";
            if (inputType == "K" || inputType == "P")
                Form.btnpreferencemoney.IsVisible = false;
        }

        internal void dopreferencemoney(object sender, EventArgs e)
        {
            int show = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
            if (show == 0)
            {
                Form.Displaydopreferencemoney.Value = 1;
                Form.btnpreferencemoney.Text = "毛利不含抹零金额";
            }
            else
            {
                Form.Displaydopreferencemoney.Value = 0;
                Form.btnpreferencemoney.Text = "毛利包含抹零金额";
            }
            IHashObject refreshParams = new HashObject();
            refreshParams["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
            Form.grid.Pager.Refresh(refreshParams, delegate() { displaypreferencemoney(); });
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
            displaypreferencemoney();
        }
        #endregion

        public void doFormLoading(object sender, EventArgs e)
        {
            string inputType = PageParams.GetValue<string>("inputType", "B");
            string filter = string.Empty;
            // The grid layouts are kept per stat type as the twin's (thousands by type, 100 discount
            // query, 10 chkPe, 1 chkPf).
            int gridconfigID = 0;
            switch (inputType)
            {
                case "P": filter = "ptype"; gridconfigID += 2000; break;
                case "B": filter = "jtype"; gridconfigID += 1000; break;
                case "K": filter = "ktype"; gridconfigID += 3000; break;
                case "E": filter = "etype"; gridconfigID += 4000; break;
                case "A": filter = "AreaType"; gridconfigID += 5000; break;
            }
            XWBaseInfoColumn typeColumn = Form.grid.FindColumn("typeid") as XWBaseInfoColumn;
            if (typeColumn != null && filter != string.Empty)
                typeColumn.TypeName = filter;
            gridconfigID += PageParams.GetValue<bool>("chkDiscountQuery", false) ? 100 : 0;
            gridconfigID += PageParams.GetValue<bool>("chkPe", false) ? 10 : 0;
            gridconfigID += PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;
            Form.grid.ConfigID = gridconfigID;
        }

        public void doonchange(object sender, EventArgs e)
        {
            IHashObject row = Form.SaveData();
            row["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(row);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction)), Form.Action);
        }

        public void doAfterRest(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.Pager.QueryParams.Clone();
            row["priceMode"] = 0;
            Form.grid.Pager.Refresh(row, delegate()
            {
                Form.grid.RefreshExpressionColumns();
                Column costprice = Form.grid.FindColumn("costprice");
                if (costprice != null) costprice.Caption = "成本均价";
                Column costtotal = Form.grid.FindColumn("sum_costtotal");
                if (costtotal != null) costtotal.Caption = "成本金额";
                SetCostReplaceText(Form.limitCostPrice.Value.ToString() == "1");
                Form.priceMode.Value = 0;
            });
        }

        /// <summary>
        /// 重新查询: the query dialog again (notre 1: it only returns its values), then the grid
        /// from its first page with them, as StatTypeListBaseAction's.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject hashParams = new HashObject();
            PageParams.CopyTo(hashParams);
            hashParams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction));
            action.PageParams = hashParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject returnParams = action.Form.SaveData();
                Form.lblData.Text = "(" + returnParams.GetValue<string>("startDate") + "至" + returnParams.GetValue<string>("endDate") + ")";
                // parid: the tree root the dialog's pick gives (QueryTypeInputAction's rule).
                returnParams["parid"] = ParentId(returnParams, PageParams.GetValue<string>("inputType", "B"));
                returnParams["chkPf"] = returnParams.GetValue<int>("chkPf", 0);
                returnParams["chkRed"] = PageParams["chkRed"];
                returnParams["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
                returnParams.CopyTo(PageParams);
                PageParams.CopyTo(returnParams);
                GridPagerRefresh.doGridPagerRefresh(returnParams, null, null, Form.grid);
            };
        }

        /// <summary>
        /// The picked id of the stat type's dimension, or its root ("00001" for employees,
        /// "00000" for the others) when none is picked; empty for another type.
        /// </summary>
        private static string ParentId(IHashObject hashParams, string inputType)
        {
            string field, root = "00000";
            switch (inputType.ToUpper())
            {
                case "P": field = "ptypeid"; break;
                case "B": field = "dealbtypeid"; break;
                case "E": field = "etypeid"; root = "00001"; break;
                case "K": field = "ktypeid"; break;
                case "D": field = "dtypeid"; break;
                case "A": field = "atypeid"; break;
                default: return string.Empty;
            }
            string value = hashParams.GetValue<string>(field, string.Empty);
            return value == string.Empty ? root : value;
        }

        public void doOrder(object sender, EventArgs e)
        {
            string textItems = "销售数量,价税合计,销售金额,销售毛利,毛利率,销售成本";
            string valueItems = "SL,HJ,JE,ML,MLL,CB";
            string fieldItems = "0,1,2,3,4,5";
            new SortNormalTraveler(textItems, valueItems, fieldItems, "选中即按升序排列（缺省按降序排列)", "0").Sort(Form.grid);
        }

        public void doPrice(object sender, EventArgs e)
        {
            string limitCostPrice = Form.limitCostPrice.Value.ToString();
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(PriceConfigAction));
            pa.PageParams["priceMode"] = Form.priceMode.Value.ToString();
            pa.ExecuteModal();
            pa.Form.Ok += (sender2, e2) =>
            {
                IHashObject priceResult = pa.Form.SaveData();
                IHashObject data = Form.grid.Pager.QueryParams.Clone();
                data["pricename"] = priceResult["pricename"].ToString();
                string priceType = priceResult["priceType"].ToString();
                data["priceMode"] = priceType;
                Form.priceMode.Value = priceType;
                string priceCaption = priceType == "0" ? "成本均价" : priceResult["pricename"].ToString();
                string totalCaption = priceType == "0" ? "成本金额" : priceResult["pricename"].ToString() + "金额";
                Form.grid.Pager.Refresh(data, delegate
                {
                    Column costprice = Form.grid.FindColumn("costprice");
                    if (costprice != null) costprice.Caption = priceCaption;
                    Column costtotal = Form.grid.FindColumn("sum_costtotal");
                    if (costtotal != null) costtotal.Caption = totalCaption;
                    SetCostReplaceText(limitCostPrice == "1" || priceType != "0");
                    Form.grid.RefreshExpressionColumns();
                });
            };
        }

        public void doRed(object sender, EventArgs e)
        {
            IHashObject refreshParams = new HashObject();
            if (Form.grid.Pager.QueryParams.GetValue<int>("chkRed") == 1)
            {
                Form.btnRed.Text = "显示红冲单据";
                refreshParams["chkRed"] = 0;
                refreshParams["chkRV"] = "0";
            }
            else
            {
                Form.btnRed.Text = "不显示红冲单据";
                refreshParams["chkRed"] = 1;
                refreshParams["chkRV"] = "1";
            }
            PageParams["chkRed"] = refreshParams["chkRed"];
            Form.grid.Pager.Refresh(refreshParams);
        }

        public void doFilter(object sender, EventArgs e)
        {
            string dataBase = "ptype";
            switch (Form.grid.Pager.QueryParams.GetValue<string>("inputType", "B"))
            {
                case "B": dataBase = "btype"; break;
                case "K": dataBase = "stock"; break;
                case "E": dataBase = "employee"; break;
                case "A": dataBase = "areatype"; break;
            }
            if (dataBase == "btype")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeBtypeAction));
                action.ExecuteModal();
                action.Form.Ok += (isender, ie) =>
                {
                    IHashObject resultMap = action.Form.SaveData();
                    IHashObject row = new HashObject();
                    row["usercode"] = resultMap.GetValue<string>("usercode", string.Empty);
                    row["dealbtypeid"] = resultMap.GetValue<string>("dealbtypeid", string.Empty);
                    Form.userCode.Value = row["usercode"];
                    Form.fullName.Value = resultMap.GetValue<string>("dealbfullname", string.Empty);
                    Form.grid.Pager.Refresh(row);
                };
            }
            else
            {
                CommonHelper.GetBasePtypeFilterRange(dataBase, new CommonHelper.BasePtypeFilterRangeResult(delegate(string usercode, string fullname)
                {
                    IHashObject row = new HashObject();
                    row["userCode"] = usercode ?? "";
                    row["fullName"] = fullname ?? "";
                    Form.userCode.Value = row["userCode"];
                    Form.fullName.Value = row["fullName"];
                    Form.grid.Pager.Refresh(row);
                }));
            }
        }

        /// <summary>
        /// Ranks within a product category: the category chosen in the product-category selector
        /// is kept in the form (ptypecategoryid) and the grid is queried again with it.
        /// </summary>
        public void doPtypeSelector(object sender, EventArgs e)
        {
            PtypeCategorySelectorAction action = new PtypeCategorySelectorAction();
            action.ExecuteModal();
            action.Form.Ok += (isender, ie) =>
            {
                IHashObject row = new HashObject();
                row["ptypecategoryid"] = action.RowData == null ? "" : action.RowData.GetValue<string>("typeid", "");
                Form.ptypecategoryid.Value = row["ptypecategoryid"];
                Form.grid.Pager.Refresh(row);
            };
        }

        public void doMonth(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            IHashObject row = Form.grid.Pager.QueryParams.Clone();
            string tablename;
            switch (row.GetValue<string>("inputType", "P"))
            {
                case "B": tablename = "btype"; break;
                case "E": tablename = "employee"; break;
                case "K": tablename = "stock"; break;
                case "A": tablename = "AreaType"; break;
                default: tablename = "ptype"; break;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            action.PageParams["dbname"] = tablename;
            action.PageParams["typeid"] = data["typeid"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject selectData = action.Form.SaveData();
                PageAction pa = ObjectFactory.Create<PageAction>(typeof(StatTypeMonthWaveListBaseAction));
                row["parid"] = selectData["intvalue"].ToString() == "1" ? (object)"00000" : data["typeid"];
                row["flag"] = "sale";
                row["comment"] = "";
                row["zy"] = "";
                row.CopyTo(pa.PageParams);
                pa.ExecuteMDI();
            };
        }

        public void doSaleTotalDetail(object sender, EventArgs e)
        {
            // 销售汇总表
            IHashObject row = Form.grid.Pager.QueryParams;
            row["zy"] = row["explain"];
            PageAction saleDetailAction = ObjectFactory.Create<PageAction>(typeof(SaleTypeGatherDetailBaseAction));
            row.CopyTo(saleDetailAction.PageParams);
            saleDetailAction.ExecuteMDI();
        }
    }
}
