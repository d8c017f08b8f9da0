/*
 * Filter page for a stock audit report. Initialize sets both dates to the current date and fills
 * two pickers' parameter lists. The bill-type picker gets a fixed list. The in/out-stock picker
 * gets a list of bill codes, extended when invoices or combination products are enabled. doChange
 * rebuilds the in/out list whenever the bill type changes, and doFormLoaded and doLostFocus
 * restore the all-types entry (-1) when the bill type is blank. doConfirm either only closes the
 * form, when a notre key exists, or opens FactStockAuditAction with a clone of the form data
 * first.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.Stock;
    using CarpaServer.Stock.Proxy;
    
    public class FactStockAuditInputAction : ReportBasePager<FactStockAuditInputForm, FactStockAuditInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // Start and end date both begin on SysData.CruDate.
            this.Form.startDate.Text = this.Form.endDate.Text = SysData.CruDate;
            string billtype = "305,11 ,160,139,140,6,161,146,17,21,202,9,87,72,16,173,183,14,16,17,21,34,"+
                "45,71,88,126,142,144,160,161,174,201,215";
            if (SysData.IsInvoice)
            {
                billtype = (billtype + ",400,401,402,403");
            }
            if (SysData.Iscombinationproduct)
            {
                billtype = (billtype + ",12,46");
            }
            string bill = "418,419,420";
            // The bill-type picker is limited to three codes. The in/out picker gets the longer
            // list built above.
            this.Form.billTypeName.Params = bill;
            this.Form.InOutStockName.Params = billtype;
            // A bill type that was restored and is neither stock-in, stock-out, all types nor empty
            // leaves the in/out-stock picker disabled.
            if (((!this.Form.billTypeName.Text.Contains("仓库入库单") && !this.Form.billTypeName.Text.Contains("仓库出库单")) 
                        && !this.Form.billTypeName.Text.Contains("所有单据类型")
                        && (this.Form.billTypeName.Text != "")))
            {
                this.Form.InOutStockName.IsEnabled = false;
            }
        }
        
        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // Any notre key, whatever its value, makes confirm only close the form.
            if (this.PageParams.ContainsKey("notre"))
            {
                this.Form.DoOk();
            }
            else
            {
                PageAction params1 = ObjectFactory.Create<PageAction>(typeof(FactStockAuditAction), new object[0]);
                // The saved form data is cloned and becomes the audit report's page params.
                params1.PageParams = this.Form.SaveData(false, true).Clone(true);
                params1.ExecuteMDI();
                this.Form.DoOk();
            }
        }
        
        public void doChange(object sender, EventArgs e)
        {
            // Every bill-type change first clears the in/out selection, so a value picked for the
            // previous type never carries over.
            this.Form.InOutStockName.Text = "";
            this.Form.InOutStockName.Value = "";
            if (((this.Form.billTypeName.Text.Contains("仓库入库单") 
                                || this.Form.billTypeName.Text.Contains("仓库出库单")) 
                                || this.Form.billTypeName.Text.Contains("所有单据类型")))
            {
                this.Form.InOutStockName.IsEnabled = true;
            }
            else
            {
                this.Form.InOutStockName.IsEnabled = false;
            }
            // A text with the transfer entry but neither stock-in nor stock-out relabels inktype,
            // shows outktype, and presets the in/out picker to that entry with value "420". Any
            // other text restores the label and hides outktype.
            if (((!this.Form.billTypeName.Text.Contains("仓库入库单") 
                        && !this.Form.billTypeName.Text.Contains("仓库出库单")) 
                        && this.Form.billTypeName.Text.Contains("仓库调拨单")))
            {
                this.Form.inktype.Label = "入库仓库：";
                this.Form.outktype.IsVisible = true;
                this.Form.InOutStockName.Text = "仓库调拨单";
                this.Form.DataController.SetValue(this.Form.InOutStockName.DataField, "420");
            }
            else
            {
                this.Form.inktype.Label = "出入仓库：";
                this.Form.outktype.IsVisible = false;
            }
            // Lists are appended, not replaced, so a text matching both stock-in and stock-out
            // gets both code lists. The V1 product uses shorter lists.
            string result = "";
            if (this.Form.billTypeName.Text.Contains("仓库入库单"))
            {
                result = "215,45,160,142,34,161,126,144,17,21,188,201,14,71,88,16,173,";
                if ((AppUtilsClient.produceName == "V1"))
                {
                    result = "215,45,160,142,34,161,126,144,17,21,201,14,71,88,16,173,";
                }
                if (SysData.IsInvoice)
                {
                    result = (result + "400,403,");
                }
                if (SysData.Iscombinationproduct)
                {
                    result = (result + "46,");
                }
            }
            if (this.Form.billTypeName.Text.Contains("仓库出库单"))
            {
                if ((AppUtilsClient.produceName == "V1"))
                {
                    result = (result 
                                + "305,11,160,139,140,6,161,146,17,21,202,9,87,72,16,166,168,172,174,183,");
                }
                else
                {
                    result = (result 
                                + "305,11,160,139,140,6,161,146,17,21,187,202,9,87,72,16,166,168,172,174,183,");
                }
                if (SysData.IsInvoice)
                {
                    result = (result + "401,402,");
                }
                if (SysData.Iscombinationproduct)
                {
                    result = (result + "12,");
                }
            }
            if (this.Form.billTypeName.Text.Contains("仓库调拨单"))
            {
                if (!(AppUtilsClient.produceName == "V1"))
                {
                    result = (result + "420,");
                }
            }
            // A blank or all-types text discards whatever was built above and uses the full list.
            // The invoice and combination codes are appended on top.
            if ((this.Form.billTypeName.Text == "" || this.Form.billTypeName.Text == "所有单据类型"))
            {
                result = "215,45,160,142,46,34,161,126,144,17,21,188,201,14,71,88,16,173,400,403,305,11,160,139,140,12,6,"
                    +"161,146,17,21,187,202,9,87,72,16,166,168,172,174,183,401,402,420,";
                if ((AppUtilsClient.produceName == "V1"))
                {
                    result = ("215,45,160,142,46,34,161,126,144,17,21,201,14,71,88,16,173,400,403,305,11,160,139,140,12,6,161,146,"
                                + ("17,21,202,9,87,72,16,166,168,172,174,183,401,402," + ""));
                }
                if (SysData.IsInvoice)
                {
                    result = (result + "400,401,402,403,");
                }
                if (SysData.Iscombinationproduct)
                {
                    result = (result + "12,46,");
                }
            }
            // Every code ends with a comma, so cutting at the last comma turns "…,183," into
            // "…,183". When no branch matched, result stays empty and the picker gets empty
            // params.
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Substring(0, result.LastIndexOf(','));
            }
            this.Form.InOutStockName.Params = result;
        }
        
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Selects the all-types entry by writing value -1 and its display text to the data
            // controller and setting the picker's own value.
            this.Form.DataController.SetValue(this.Form.billTypeName.DataField, "-1");
            this.Form.DataController.SetValue(this.Form.billTypeName.DisplayField, "所有单据类型");
            this.Form.billTypeName.Value = "-1";
        }
        
        internal void doLostFocus(object sender, EventArgs e)
        {
            // Leaving the bill type blank restores all-types and re-enables the in/out picker,
            // matching what doChange does for that text.
            if ((this.Form.billTypeName.Text == ""))
            {
                this.doFormLoaded(sender, e);
                this.Form.InOutStockName.IsEnabled = true;
            }
        }
        
        public FactStockAuditInputAction(FactStockAuditInputForm form) : 
                base(form)
        {
        }
        
        public FactStockAuditInputAction()
        {
        }
        
        protected override FactStockAuditInputForm CreateForm()
        {
            return GamlReader.LoadForm<FactStockAuditInputForm>("Stock/FactStockAuditInput.gaml");
        }
    }
}
