/*
 * Serial-number trace report page built on the paged report base. Initialize shows the stypeid
 * column only when the product name is "A8", and the export and print overrides return the
 * matching limit flags. When the form loads, doFormLoaded clears the stype filter if the serial
 * box is read-only and then prefills it from page parameters if "isvip" is present. doSearch
 * either re-runs the pager's current page or builds a condition set from the serial text and the
 * filter pickers. After the refresh, its callback fills iniLabel from a service lookup or from the
 * first result row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Serial.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Serial
{
    public class FactSerialGzAction : ReportBasePager<FactSerialGzForm, FactSerialGzServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible=AppUtilsClient.produceName == "A8";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_SERIESNUMBERTRACE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_SERIESNUMBERTRACE_PRINT;
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // A read-only serial box means the page was opened with fixed input, so the stype
            // filter's display field, both bound values and the picker value are all reset to
            // empty.
            if (this.Form.serial.IsReadOnly)
            {
                this.Form.stypeFullName.DisplayField = "";
                this.Form.DataController.SetValue(this.Form.stypeFullName.DataField, "");
                this.Form.DataController.SetValue(this.Form.stypeFullName.DisplayField, "");
                this.Form.stypeFullName.Value = "";
            }
            // Runs after the clearing above, so an "isvip" call always ends with the stype taken
            // from the "stypeid" and "sfullname" parameters.
            if (PageParams.ContainsKey("isvip"))
            {

                this.Form.stypeFullName.DisplayField = PageParams.GetValue<string>("sfullname");
                this.Form.DataController.SetValue(this.Form.stypeFullName.DataField, PageParams.GetValue<string>("stypeid"));
                this.Form.DataController.SetValue(this.Form.stypeFullName.DisplayField, PageParams.GetValue<string>("sfullname"));
                this.Form.stypeFullName.Value = PageParams.GetValue<string>("stypeid");
            }
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject hashdata = this.Form.grid.SelectedRowData;
            if (hashdata == null)
            {
                // Substitutes an empty row when nothing is selected, so the billcode check below
                // runs without a null test.
                hashdata = new Carpa.Collections.HashObject();
            }
            IHashObject data = hashdata;
            // Opens the bill only when the row has a billcode that is neither null nor empty; null
            // becomes "" through the ?? fallback.
            if (!(data.Count <= 0) && data.ContainsKey("billcode") && ((data["billcode"] ?? "") + "") != "")
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("双击查看原始单据").SetTipCustomer(sender, e);
        }
        internal void doSearch(object sender, EventArgs e)
        {
            var serial = "";
            var querytype = 0;
            // With a read-only serial box no new conditions are built; the pager just reloads its
            // current page.
            if (this.Form.serial.IsReadOnly)
            {
                this.Form.grid.Pager.RefreshPage();
            }
            else
            {
                UIUtils.CheckError(this.Form.serial.Value.ToString() == "", "请填入商品序列号！");
                if (this.Form.chk.IsChecked == false)
                    serial = this.Form.serial.Value.ToString();
                else serial = this.Form.serial.Value.ToString().Replace("%", "[%]");
                // querytype becomes 1 when hModal holds "1" or chk is ticked, and stays 0
                // otherwise. For example, hModal "" with chk unticked gives 0.
                if ((this.Form.hModal.Value + "") == "1")
                    querytype = 1;
                else if (this.Form.chk.IsChecked == true)
                    querytype = 1;
                var conditions = new HashObject();
                conditions["serial"] = serial;
                conditions["querytype"] = querytype;
                conditions["etypeid"] = this.Form.etypeFullName.Value;
                conditions["dtypeid"] = this.Form.dtypeFullName.Value;
                conditions["stypeid"] = this.Form.stypeFullName.Value;
                conditions["ktypeid"] = this.Form.ktypeFullName.Value;
                conditions["ptypeid"] = this.Form.ptypeFullName.Value;


                // The callback passed to Refresh sets iniLabel from the query just issued,
                // capturing that query's serial value.
                this.Form.grid.Pager.Refresh(conditions, () =>
                    {
                        // The label is only filled when the product picker text has no ';', that
                        // is, a single product; with several products it is cleared.
                        if (this.Form.ptypeFullName.Text.ToString().IndexOf(";") < 0)
                        {
                            this.Form.iniLabel.Text = "";


                            // No service lookup is made for a ticked chk or a serial list
                            // containing a comma; in those cases the label stays empty.
                            if (this.Form.chk.IsChecked) return;
                            if (serial.Contains(",")) return;
                            string msg = this.Service.GetIniSerialQc(serial, this.Form.ptypeFullName.Value.ToString());
                            this.Form.iniLabel.Text = msg;
                            // An empty service message falls back to the first result row's
                            // product name, shown as 商品【name】; with no rows the label stays empty.
                            if (msg == "")
                            {
                                IList savedata = this.Form.grid.SaveData();
                                if (savedata.Count > 0)
                                {
                                    this.Form.iniLabel.Text = "商品【" + ((IHashObject)savedata[0]).GetValue<string>("ptypeid_fullname", string.Empty) + "】";
                                }
                            }
                        }
                        else
                        {
                            this.Form.iniLabel.Text = "";
                        }
                    });
            }
        }

        public FactSerialGzAction(FactSerialGzForm form)
            : base(form)
        {
        }

        public FactSerialGzAction()
            : base()
        {
        }

        protected override FactSerialGzForm CreateForm()
        {
            return GamlReader.LoadForm<FactSerialGzForm>("Serial/FactSerialGz.gaml");
        }
    }
}
