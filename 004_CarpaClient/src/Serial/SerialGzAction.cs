/*
 * Drives a serial-number tracking report. It loads its layout from a GAML file, builds a query
 * from the serial box and the filter fields, and pages the results into a grid through the base
 * pager. doSearch packs the filters into a HashObject that it passes to the pager's Refresh. The
 * refresh callback then asks the service for an extra message, which it shows in iniLabel. Row
 * actions open the source bill, and doFormLoaded presets or clears the branch filter before the
 * user searches.
 */
namespace CarpaClient.Serial
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaServer.Serial.Proxy;
    using CarpaClient.Plug;
    using CarpaClient;

    public class SerialGzAction : ReportBasePager<SerialGzForm, SerialGzServiceProxy>
    {
        /// <summary>
        /// CsShowIndex is set before base.Initialize runs. The serial box takes its allowed
        /// characters from AppUtils, and the stypeid column is visible only when SysData.IfSType is
        /// on.
        /// </summary>
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            this.Form.serial.FilterChars = AppUtils.GetSerialFilterChars();
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Hovering a row shows a tip that double-clicking opens the source bill.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("双击查看原始单据").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// A null selection is replaced by an empty HashObject, so the Count check needs no
        /// separate null test. The bill opens only when the row has a billcode that is non-null and
        /// non-empty.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject model = this.Form.grid.SelectedRowData;
            if (model == null) 
            {
                model = new HashObject();
            }
            if (model.Count > 0)
            {
                if (((model.ContainsKey("billcode") 
                    && ((model["billcode"] ?? "").ToString() != ""))))
                {
                    new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0); 
                } 
            }
        }
        /// <summary>
        /// When the serial box is read-only, the current page is reloaded with its existing query,
        /// and none of the filter fields are read again.
        /// </summary>
        public void doSearch(object sender, EventArgs e)
        {
            int querytype;
            IHashObject model;
            string serial = "";
            querytype = 0;
            if (this.Form.serial.IsReadOnly)
            {
                this.Form.grid.Pager.RefreshPage();
                return;
            }
            // An empty serial stops the search with an error message.
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.serial.Value.ToString() == "", "请填入商品序列号！");
            // With chk ticked, each % becomes [%], which is the SQL Server LIKE form of a literal
            // percent sign.
            if (!((bool)this.Form.chk.IsChecked))
                serial = this.Form.serial.Value.ToString();
            else serial = this.Form.serial.Value.ToString().Replace("%", "[%]");
            // querytype is 1 when hModal holds "1" or chk is ticked, and 0 otherwise. For example,
            // hModal "0" with chk unticked gives 0.
            if (this.Form.hModal.Value.ToString() == "1")
                querytype = 1;
            else if ((bool)this.Form.chk.IsChecked)
                querytype = 1;
            model = new HashObject();
            model["serial"] = serial;
            model["querytype"] = querytype;
            model["etypeid"] = this.Form.etypeFullName.Value;
            model["dtypeid"] = this.Form.dtypeFullName.Value;
            model["stypeid"] = this.Form.stypeFullName.Value;
            model["dealbtypeid"] = this.Form.btypeFullName.Value;
            model["ktypeid"] = this.Form.ktypeFullName.Value;
            model["ptypeid"] = this.Form.ptypeFullName.Value;
            // The callback runs after the refresh and always clears iniLabel first. It asks the
            // service for a message only when three things hold: the product text has no ';', chk
            // is unticked, and the serial has no ','.
            this.Form.grid.Pager.Refresh(model, delegate()
            {
                if (this.Form.ptypeFullName.Text.ToString().IndexOf(";") >= 0)
                {
                    this.Form.iniLabel.Text = "";
                    return;
                }
                else
                {
                    this.Form.iniLabel.Text = "";
                    if ((bool)this.Form.chk.IsChecked) return;
                    if (serial.Contains(",")) return;
                    string msg = this.Service.GetIniSerialQc(serial, this.Form.ptypeFullName.Value.ToString());
                    this.Form.iniLabel.Text = msg;
                    // If the service message is empty, the label falls back to the first returned
                    // row's product full name in brackets. With no rows, the label stays empty.
                    if (msg == "")
                    {
                        System.Collections.IList iList = this.Form.grid.SaveData();
                        if (iList.Count > 0)
                        {
                            this.Form.iniLabel.Text = "商品【" + ((IHashObject)iList[0]).GetValue<string>("ptypeid_fullname", string.Empty) + "】";
                        }
                    }
                }
            });
        }

        /// <summary>
        /// A read-only serial box clears the branch filter's value and display field. Page
        /// parameters carrying isvip then fill that filter with stypeid and sfullname, so when both
        /// conditions hold, the page values win.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            if (Form.serial.IsReadOnly)
            {
                Form.stypeFullName.DisplayField = "";
                Form.DataController.SetValue(Form.stypeFullName.DataField, "");
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, "");
                Form.stypeFullName.Value = "";
            }
            if (PageParams.ContainsKey("isvip"))
            {

                Form.stypeFullName.DisplayField = PageParams.GetValue<string>("sfullname");
                Form.DataController.SetValue(Form.stypeFullName.DataField, PageParams.GetValue<string>("stypeid"));
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, PageParams.GetValue<string>("sfullname"));
                Form.stypeFullName.Value = PageParams.GetValue<string>("stypeid");
            }
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SERIAL_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SERIAL_SEARCH_PRINT;
        }
        public SerialGzAction(SerialGzForm form)
            : base(form)
        { }

        public SerialGzAction()
        { }


        /// <summary>
        /// The form layout comes from the Serial/SerialGz.gaml resource.
        /// </summary>
        protected override SerialGzForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SerialGzForm>("Serial/SerialGz.gaml");
        }

    }
}
