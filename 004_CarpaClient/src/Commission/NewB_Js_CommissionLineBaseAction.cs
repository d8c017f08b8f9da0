/*
 * Configures and drives a paged report grid whose titles, column captions, visibility, masking and
 * export/print permissions all depend on the "type" page parameter (WB, WK, SB or SK). Initialize
 * and doFormLoading shape the grid from that parameter. The do* handlers open other page actions,
 * passing a query built from the grid's current query params, the form's date fields and the
 * selected row. WB and SB are handled as one group and WK and SK as another: lookup type name,
 * detail key and column captions all switch on that split.
 */
namespace CarpaClient.Commission
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Serial;
    using System;

    public class NewB_Js_CommissionLineBaseAction : ReportBasePager<NewB_Js_CommissionLineBaseForm, CarpaServer.Commission.Proxy.NewB_Js_CommissionLineBaseServiceProxy>
    {
        public NewB_Js_CommissionLineBaseAction()
        {
        }

        public NewB_Js_CommissionLineBaseAction(NewB_Js_CommissionLineBaseForm form) : base(form)
        {
        }

        protected override NewB_Js_CommissionLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<NewB_Js_CommissionLineBaseForm>("Commission/NewB_Js_CommissionLineBase.gaml");
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // A missing "type" reads as the empty string, which takes the ptype branch here and
            // leaves ConfigID at 0 below.
            string str = base.PageParams.GetValue<string>("type", string.Empty);
            if (str == "WB" || str == "SB")
            {
                ((XWBaseInfoColumn) this.Form.grid.Columns["typeid"]).TypeName = "jtype";
            }
            else
            {
                ((XWBaseInfoColumn) this.Form.grid.Columns["typeid"]).TypeName = "ptype";
            }
            // Mapping: WB and any unlisted value (including empty) give 0, WK gives 1, SB gives 2,
            // SK gives 3.
            int configID = 0;
            if (str != null)
            {
                if (!(str == "WB"))
                {
                    if (str == "WK")
                    {
                        configID = 1;
                    }
                    else if (str == "SB")
                    {
                        configID = 2;
                    }
                    else if (str == "SK")
                    {
                        configID = 3;
                    }
                }
            }
            this.Form.grid.ConfigID = configID;
        }

        public void doInput(object sender, EventArgs e)
        {
            // Opens the condition input form modally, passing the current Type value as a string
            // and ifLine "1".
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Js_CommissionConditionInputAction), new object[0]), new HashObject { { "type", this.Form.Type.Value.ToString() }, { "ifLine", "1" } }, this.Form);
        }

        public void doOrder(object sender, EventArgs e)
        {
            // The comma lists are paired by position, so the first caption goes with qty and the
            // second with costtotal.
            new SortNormalTraveler("按数量排序,按金额排序", "qty,costtotal", "0,1", "选中即按升序排列（缺省按降序排列）", "0").Sort(this.Form.grid);
        }

        public void doSerial(object sender, EventArgs e)
        {
            // Type is read from the form field rather than PageParams; a null value becomes "",
            // which later selects state 7.
            string str = (this.Form.Type.Value == null) ? "" : this.Form.Type.Value.ToString();
            IHashObject selectedRowData = this.Form.grid.SelectedRowData;
            // Stops with a message when no grid row is selected, because the selected row's typeid
            // is needed for ptypeid.
            UIUtils.CheckError(selectedRowData == null, "选择具体商品才能查看序列号！");
            // The clone is only read from here (stypeid, dealbtypeid); the new request goes into a
            // separate HashObject.
            IHashObject objA = this.Form.grid.Pager.QueryParams.Clone();
            IHashObject item = new HashObject();
            item["startdate"] = this.Form.StartDate.Value;
            item["enddate"] = this.Form.EndDate.Value;
            item["ptypeid"] = selectedRowData["typeid"];
            item["stypeid"] = objA["stypeid"];
            string str2 = (this.Form.IFall.Value == null) ? "" : this.Form.IFall.Value.ToString();
            // Example traces: an empty grid dealbtypeid gives "00000" when IFall is "1" and ""
            // otherwise. With IFall not "1", "00001" or "00002" become "00000" and any other id
            // passes through. With IFall "1", a non-empty id passes through unchanged.
            if (objA["dealbtypeid"].ToString() == "")
            {
                item["dealbtypeid"] = (str2 == "1") ? "00000" : "";
            }
            else if (str2 != "1")
            {
                if ((objA["dealbtypeid"].ToString() == "00001") || (objA["dealbtypeid"].ToString() == "00002"))
                {
                    item["dealbtypeid"] = "00000";
                }
                else
                {
                    item["dealbtypeid"] = objA["dealbtypeid"];
                }
            }
            else
            {
                item["dealbtypeid"] = objA["dealbtypeid"];
            }
            item["ktypeid"] = "";
            item["jtypeid"] = "00000";
            item["serial"] = "";
            item["qc"] = 0;
            // WK requests state 13; every other type, including an empty one, requests 7.
            if (str == "WK")
            {
                item["state"] = 13;
            }
            else
            {
                item["state"] = 7;
            }
            item["ptypeinfo"] = 0;
            item["ntype"] = 0;
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SerialDealAction), new object[0]), item, this.Form);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action = null;
            string str = (this.Form.Type.Value == null) ? "" : this.Form.Type.Value.ToString();
            string dKey = "";
            string mKey = "typeid";
            // WB/SB rows open the customer-style detail keyed by dealbtypeid; all other types open
            // the Ktype detail keyed by ptypeid. Both use the master row's typeid as the master
            // key.
            if ((str == "WB") || (str == "SB"))
            {
                action = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionDetailBaseAction), new object[0]);
                dKey = "dealbtypeid";
            }
            else
            {
                dKey = "ptypeid";
                action = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionDetailBaseKtypeAction), new object[0]);
            }
            new DetailTwoTraveler(dKey, mKey).ShowDetail(this.Form.grid, action);
        }

        public void doShowDist(object sender, EventArgs e)
        {
            IHashObject selectedRowData = this.Form.grid.SelectedRowData;
            if (selectedRowData != null)
            {
                // This is the grid's own query params object, not a clone, so jtype and curId stay
                // written into it. The same object is handed to Js_ProductFbAction.
                IHashObject grdHashData = this.Form.grid.Pager.QueryParams;
                grdHashData["jtype"] = 0;
                grdHashData["curId"] = selectedRowData["typeid"];
                grdHashData["stypeid"] = grdHashData["stypeid"];
                // The server check is asynchronous. The distribution form opens only if the
                // callback reports data; otherwise an error message is shown.
                base.Service.getHaveData(grdHashData, delegate (bool Result) {
                    if (Result)
                    {
                        new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Js_ProductFbAction), new object[0]), grdHashData, this.Form);
                    }
                    else
                    {
                        UIUtils.CheckError(true, "没有相关的分布数据！");
                    }
                });
            }
        }

        public void doShowSumDetail(object sender, EventArgs e)
        {
            // The new HashObject is discarded at once; the edits below write into a clone of the
            // grid's query params.
            IHashObject item = new HashObject();
            // Cloning keeps the grid's own params unchanged while the summary request forces qty
            // descending, clears ktypeid and etypeid, and sets isSon 1 and the current dates.
            item = this.Form.grid.Pager.QueryParams.Clone();
            item["sortfield"] = "qty";
            item["sorttype"] = "desc";
            item["ifLine"] = 0;
            item["jtype"] = 0;
            item["ktypeid"] = "";
            item["etypeid"] = "";
            item["isSon"] = 1;
            item["startdate"] = this.Form.StartDate.Value;
            item["enddate"] = this.Form.EndDate.Value;
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CommissionGatherDetailBaseAction), new object[0]), item, this.Form);
        }

        public void doShowZero(object sender, EventArgs e)
        {
            int num = 0;
            try
            {
                // A null value converts to 0, and a non-numeric value is caught and also treated
                // as 0, so the first click always turns zero rows on.
                num = Convert.ToInt32(this.Form.ShowZero.Value);
            }
            catch
            {
                num = 0;
            }
            IHashObject item = new HashObject();
            // Toggles the flag: a current 1 becomes 0 and the button offers to show zero
            // quantities; anything else becomes 1 and the button offers to hide them. The refresh
            // receives only the showZero key.
            if (num == 1)
            {
                item["showZero"] = 0;
                this.Form.ShowZero.Value = 0;
                this.Form.btnShowZero.Text = "显示数量为零";
                this.Form.grid.Pager.Refresh(item);
            }
            else
            {
                item["showZero"] = 1;
                this.Form.ShowZero.Value = 1;
                this.Form.btnShowZero.Text = "不显示数量为零";
                this.Form.grid.Pager.Refresh(item);
            }
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public override void setUnitsProperty()
        {
            // IsProducts defaults to true; when it is explicitly false, no unit settings are made.
            if (base.PageParams.GetValue<bool>("IsProducts", true))
            {
                base.DropDownEditName = "UnitsName";
                base.defaultUnits = UnitsType.saleunitrate;
                base.xwGridName = "grid";
                // price and costprice go to StrChengColumsNames and qty to StrChuColumsNames; the
                // grid key column is typeid.
                base.StrChengColumsNames = "price,costprice";
                base.StrChuColumsNames = "qty";
                base.StrTypeName = "typeid";
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            string str = base.PageParams.GetValue<string>("type", string.Empty);
            string str2 = string.Empty;
            // An unrecognised type leaves the title, label and report name empty.
            switch (str)
            {
                case "WB":
                    str2 = "委托代销客户查询线性表";
                    break;
                case "WK":
                    str2 = "委托代销库存查询线性表";
                    break;
                case "SB":
                    str2 = "受托代销客户查询线性表";
                    break;
                case "SK":
                    str2 = "受托代销库存查询线性表";
                    break;
            }
            this.Form.Title = str2;
            this.Form.lblReport.Text = str2;
            this.Form.tReport.ReportName = str2;
            this.Form.grid.Columns["qty"].Caption = ((str == "WB") || (str == "SB")) ? "数量" : "库存数量";
            this.Form.grid.Columns["total"].Caption = ((str == "WB") || (str == "SB")) ? "未结算金额" : "结算金额";
            this.Form.grid.Columns["costtotal"].Caption = ((str == "WB") || (str == "SB")) ? "未结算成本金额" : "成本金额";
            // Visibility: price shows for everything except WB/SB, costprice only for WK, and
            // costtotal only for WK and WB.
            this.Form.grid.Columns["price"].IsVisible = (str != "WB") && (str != "SB");
            this.Form.grid.Columns["costprice"].IsVisible = str == "WK";
            this.Form.grid.Columns["costtotal"].IsVisible = (str == "WK") || (str == "WB");
            // Without LIMIT_CHECKCOSTPRICE, values are masked as "****": price for SK, total for
            // SK/SB, costprice for WK, and costtotal for WK/WB. An empty ReplaceText leaves the
            // values visible.
            this.Form.grid.Columns["price"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && (str == "SK")) ? "****" : "";
            this.Form.grid.Columns["total"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && ((str == "SK") || (str == "SB"))) ? "****" : "";
            this.Form.grid.Columns["costprice"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && (str == "WK")) ? "****" : "";
            this.Form.grid.Columns["costtotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && ((str == "WK") || (str == "WB"))) ? "****" : "";
        }

        public override bool ExportLimit()
        {
            // Each known type maps to its own export limit; an unknown or empty type allows
            // export.
            string str = base.PageParams.GetValue<string>("type", "");
            if (str == "WB")
            {
                return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            }
            if (str == "WK")
            {
                return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            }
            if (str == "SB")
            {
                return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            }
            if (str == "SK")
            {
                return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            }
            return true;
        }

        public override bool PrintLimit()
        {
            // Same mapping as ExportLimit, using the print limits; an unknown type allows
            // printing.
            string str = base.PageParams.GetValue<string>("type", "");
            if (str == "WB")
            {
                return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            }
            if (str == "WK")
            {
                return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            }
            if (str == "SB")
            {
                return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            }
            if (str == "SK")
            {
                return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            }
            return true;
        }
    }
}
