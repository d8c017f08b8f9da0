/*
 * Shows the combination sale statistics report. Initialize sets the title, the report name with
 * its before- or after-discount suffix, the date label and the default bill types. It also masks
 * cost and profit columns with "****" when the user lacks the cost-price right. doFormLoading
 * picks a grid ConfigID from the query flags, so each flag combination keeps its own column
 * layout. The hidden Displaydopreferencemoney field stores whether the preferencemoney column is
 * shown: dopreferencemoney toggles it and reloads, and the other handlers read it to set the
 * column's visibility. doConfirm reopens the query input and reloads the grid with the merged
 * conditions. doAfterRest reloads with priceMode 0 and restores the cost captions and masks.
 */
namespace CarpaClient.Vch.Combination
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaClient.Stat;
    using CarpaServer.Vch.Combination.Proxy;
    using System;

    public class CombinationStatTypeListBaseAction : ReportBasePager<CombinationStatTypeListBaseForm, CombinationStatTypeListBaseServiceProxy>
    {
        private bool showZero = false;
        private Stat statClient;

        /// <summary>
        /// Shows the preferencemoney column only when the hidden field's text is exactly "1"; any
        /// other value hides it.
        /// </summary>
        private void displaypreferencemoney()
        {
            if (base.Form.Displaydopreferencemoney.Value.ToString() == "1") ((DataGrid)base.Form.grid).Columns["preferencemoney"].IsVisible = true; else ((DataGrid)base.Form.grid).Columns["preferencemoney"].IsVisible = false;
            
        }

        internal void doAfterDataBind(object sender, EventArgs e)
        {
            // Runs after each data bind and applies the same rule to DesignVisible instead of
            // IsVisible.
            if (base.Form.Displaydopreferencemoney.Value.ToString() == "1") ((DataGrid)base.Form.grid).Columns["preferencemoney"].DesignVisible = true; else ((DataGrid)base.Form.grid).Columns["preferencemoney"].DesignVisible = false;
            
        }

        public void doAfterRest(object sender, EventArgs e)
        {
            // Works on a copy of the pager's current query, so only priceMode changes for this
            // reload.
            IHashObject pageParams = base.Form.grid.Pager.QueryParams.Clone();
            pageParams["priceMode"] = 0;
            ((DataGrid)base.Form.grid).Pager.Refresh(pageParams, () =>
            {
                base.Form.grid.RefreshExpressionColumns();
                // The callback runs after the reload, resets the cost captions and reapplies the
                // "****" mask unless limitCostPrice is "1". It then sets the priceMode field to 0
                // to match the query.
                Column column = ((DataGrid)base.Form.grid).Columns["costprice"];
                column.Caption = "成本均价";
                column.ReplaceText = (base.Form.limitCostPrice.Value.ToString() == "1") ? "" : "****";
                Column column2 = ((DataGrid)base.Form.grid).Columns["sum_costtotal"];
                column2.Caption = "成本金额";
                column2.ReplaceText = (base.Form.limitCostPrice.Value.ToString() == "1") ? "" : "****";
                base.Form.priceMode.Value = 0;
            });
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction payAction;
            IHashObject p = base.Form.SaveData();
            payAction = null;
            // flag 1 is added first, then the current form values are copied in, so the query form
            // opens pre-filled.
            payAction = ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeInputAction), new object[0]);
            payAction.PageParams.Add("flag", 1);
            p.CopyTo(payAction.PageParams);
            payAction.ExecuteModal();
            payAction.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject p1 = payAction.Form.SaveData();
                // An empty ptypeid gives parid "00000"; otherwise parid equals ptypeid.
                p1["parid"] = p1["ptypeid"].ToString() == "" ? "00000" : p1["ptypeid"].ToString();
                // The new conditions overwrite PageParams, and then PageParams is copied back into
                // p1. For example, if PageParams holds startdate and billType and p1 holds a new
                // startdate, the refresh gets the new startdate together with the old billType.
                p1.CopyTo(base.PageParams);
                base.PageParams.CopyTo(p1);
                GridPagerRefresh.doGridPagerRefresh(p1, null, null, base.Form.grid);
            };
        }

        internal void dopreferencemoney(object sender, EventArgs e)
        {
            // 0 becomes 1 and any other value becomes 0, so repeated clicks alternate the column.
            int Displaydopreferencemoney = Convert.ToInt32((base.Form.Displaydopreferencemoney.Value));
            if (Displaydopreferencemoney == 0)
            {
                base.Form.Displaydopreferencemoney.Value = 1;
            }
            else
            {
                base.Form.Displaydopreferencemoney.Value = 0;
            }
            IHashObject pageParams = new HashObject();
            // The reload sends only the new chkPe value. The callback then applies the column
            // visibility for that value.
            pageParams["chkPe"] = Convert.ToInt32(base.Form.Displaydopreferencemoney.Value);
            ((DataGrid)base.Form.grid).Pager.Refresh(pageParams, () =>
            {
                displaypreferencemoney();
            });
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STATISTICS_EXPORT;
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            ((DataGrid)base.Form.grid).FindColumn("ufullname").IsVisible = false;
            // The ufullname column is hidden first and shown again only when double units are on.
            int num = 0;
            if (UserConfig.DoubleUnit)
            {
                ((DataGrid)base.Form.grid).FindColumn("ufullname").IsVisible = true;
                ((DataGrid)base.Form.grid).FindColumn("unitRelation").IsVisible = true;
            }
            // The ConfigID is 2000 plus 100 for chkDiscountQuery, 10 for chkPe and 1 for chkPf.
            // For example, discount query and chkPf give 2101. Each combination of the three flags
            // gives a distinct id.
            num += 0x7d0;
            num += (!base.PageParams.GetValue<bool>("chkDiscountQuery", false)) ? 0 : 100;
            num += (!base.PageParams.GetValue<bool>("chkPe", false)) ? 0 : 10;
            num += (!base.PageParams.GetValue<bool>("chkPf", false)) ? 0 : 1;
            ((DataGrid)base.Form.grid).ConfigID = num;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.statClient = new Stat();
            string text = string.Empty;
            bool flag = Convert.ToBoolean(((GamlContext)base.ServerContext)["costpriceVisible"]);
            bool flag2 = Convert.ToBoolean(((GamlContext)base.ServerContext)["sum_costTotalVisible"]);
            text = "组合品销售统计";
            ((DataGrid)base.Form.grid).Columns["entrycode"].IsVisible = true;
            ((DataGrid)base.Form.grid).Columns["basefullname"].IsVisible = true;
            ((DataGrid)base.Form.grid).Columns["baseqty"].IsVisible = true;
            ((DataGrid)base.Form.grid).Columns["customassist"].IsVisible = true;
            if (UserConfig.DoubleUnit)
            {
                ((DataGrid)base.Form.grid).Columns["unitRelation"].IsVisible = true;
            }
            ((DataGrid)base.Form.grid).Columns["fuzhuqty"].IsVisible = true;
            base.Form.lblReport.Text = text;
            base.Form.Title = text;
            // A chkDiscountQuery of "1" adds "(折前)" (before discount) to the report name; any
            // other value adds "(折后)" (after discount).
            text = text + ((string)base.PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)");
            base.Form.tReport.ReportName = text;
            // Produces "(start至end)" from the page's date parameters.
            base.Form.lblData.Text = "(" + base.PageParams.GetValue<string>("startdate") + "至" + base.PageParams.GetValue<string>("enddate") + ")";
            base.Form.limitCostPrice.Value = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            // Without a billType parameter, the report uses a fixed list of bill types.
            base.Form.billType.Value = base.PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160" : base.PageParams.GetValue<string>("billType");
            ((DataGrid)base.Form.grid).Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["sum_costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["sum_maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["sum_maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["maoli_qz"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["pjlirun"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["giftprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            ((DataGrid)base.Form.grid).Columns["giftcosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            string str2 = base.PageParams.GetValue<string>("chkPe", "");
            ((DataGrid)base.Form.grid).Columns["advantagetotal"].IsVisible = (base.PageParams.GetValue<string>("chkPf", "") == "1") && ((((GamlContext)base.ServerContext)["advantagetotalVisible"]).ToString() == "True");
            ((DataGrid)base.Form.grid).Columns["pricetotal"].IsVisible = (this.IfShowPricetotal()) && ((((GamlContext)base.ServerContext)["pricetotalVisible"]).ToString() == "True");
            // The detail button appears only for users with the details query right.
            base.Form.btnMx.IsVisible = Limit.LIMIT_REPORTCOMBSET_STATISTICSDETAILS_QUERY;
            this.displaypreferencemoney();
        }

        private bool IfShowPricetotal()
        {
            // Is true only when chkPf is "1" and the product name is "V3" or "A8".
            return (base.PageParams.GetValue<string>("chkPf", "") == "1") && ((AppUtilsClient.produceName == "V3") || (AppUtilsClient.produceName == "A8"));
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STATISTICS_PRINT;
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A deleted row is blue even when its redword value is 2; rows that are neither keep
            // the default colour.
            if (((e.RowData as IHashObject).GetValue<int>("deleted")) == 1)
            {
                e.TextColor = "#0000ff";
            }
            else if (((e.RowData as IHashObject).GetValue<int>("redword")) == 2)
            {
                e.TextColor = "#ff0000";
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Opens CombinationQueryTypeDetailAction for the grid's selected row, using the two
            // field names given to the traveler.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(base.Form.grid, ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeDetailAction), new object[0]), base.Form.Action);
        }

        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            // Runs after the base settings, so turning multi-unit display off still hides
            // ufullname even if the base code showed it.
            if (!this.isShowMulUnit)
            {
                ((DataGrid)base.Form.grid).FindColumn("ufullname").IsVisible = false;
            }
        }

        public CombinationStatTypeListBaseAction(CombinationStatTypeListBaseForm form) : base(form)
        {
        }

        public CombinationStatTypeListBaseAction()
        {
        }

        protected override CombinationStatTypeListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationStatTypeListBaseForm>("Vch/Combination/CombinationStatTypeListBase.gaml");
        }
    }
}
