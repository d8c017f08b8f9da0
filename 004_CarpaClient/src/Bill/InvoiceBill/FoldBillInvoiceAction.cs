/*
 * Lets the user pick either whole bills or goods lines of one bill for invoicing, then returns the
 * choice to the caller through ReturnBillData. The string invoiceType is read from the page
 * parameters in Initialize and decides almost every branch: "0" works on the bill grid, and any
 * other value works on the detail grid. The bill list can come from BillIndexDataSource, from a
 * search dialog, or from a scanned QR code. Row clicks and loading fetch detail lines from the
 * service, and DoOK checks the selection and builds the returned data before the form reports OK.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.InvoiceBill
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Bill;
    using CarpaServer.Bill.InvoiceBill.Proxy;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class FoldBillInvoiceAction : PageAction<FoldBillInvoiceForm, FoldBillInvoiceServiceProxy>
    {
        private string type = string.Empty;

        /// <summary>
        /// Bill rows bound to GridBill in Initialize, so they should be assigned before that runs.
        /// A null or empty list hides the OK button, and a successful scan replaces this list.
        /// </summary>
        public IList BillIndexDataSource { get; set; }

        public InvoiceBillAction InvoiceAction { get; set; }

        public IBillBasePage<GoodsBasePageAction> goodsPageAction { get; set; }

        /// <summary>
        /// DoSearch and ScanPromptClosed each build a local variable of this same name, so neither
        /// of them sets this property.
        /// </summary>
        public IHashObject InvoiceParam { get; set; }
        /// <summary>
        /// 返回单据数据
        /// </summary>
        public IHashObject ReturnBillData { get; set; }

        /// <summary>
        /// "0" means bill selection and any other value means goods selection. This default only
        /// holds until Initialize overwrites it from the "invoicetype" page parameter.
        /// </summary>
        private string invoiceType = "0";

        public FoldBillInvoiceAction(FoldBillInvoiceForm form)
            : base(form)
        {
        }

        public FoldBillInvoiceAction()
        {
        }

        /// <summary>
        /// 创建Form
        /// </summary>
        protected override FoldBillInvoiceForm CreateForm()
        {
            // The form layout comes from the gaml resource at this relative path.
            return GamlReader.LoadForm<FoldBillInvoiceForm>("Bill/InvoiceBill/FoldBillInvoice.gaml");
        }
        #region Action.

        /// <summary>
        /// 界面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Must be read before anything else in the page runs, because CheckedRow, DoOK,
            // BuilderDetailData and the row handlers all branch on it.
            invoiceType = PageParams.GetValue<string>("invoicetype");
            if (invoiceType.Equals("0"))
            {
                // In bill mode only the bill grid is used, so the detail grid is hidden.
                Form.GridDetails.IsVisible = false;
                Form.Title = Form.MarkTitle.Text = "选择单据";
            }
            else
            {
                Form.Title = Form.MarkTitle.Text = "选择商品";
                Form.GridBill.Columns[0].IsVisible = false;
            }
            this.Form.GridBill.DataSource = this.BillIndexDataSource;
            // With nothing to choose, the OK button is hidden. ScanPromptClosed makes it visible
            // again once a scan finds bills.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0)
            {
                this.Form.BtnOK.IsVisible = false;
            }
        }

        /// <summary>
        /// 加载明细
        /// </summary>
        public void LoadInvoiceBillDetails()
        {
            // Works on the currently selected bill row. If there is no data source, no rows, or no
            // selection, the detail grid is left as it is.
            IHashObject hash = Form.GridBill.SelectedRowData;
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0 || hash == null)
            {
                return;

            }
            IHashObject pageParams = new HashObject();
            // The service key sztype takes the page parameter "type". Missing row values fall back
            // to "00000" for dlyorder and "0" for operid.
            pageParams["sztype"] = PageParams.GetValue<string>("type", string.Empty);
            pageParams["nvchcode"] = hash.GetValue<string>("vchcode", string.Empty);
            pageParams["szdlyorder"] = hash.GetValue<string>("dlyorder", "00000");
            pageParams["szoperid"] = hash.GetValue<string>("operid", "0");

            // A synchronous service call, unlike the callback-based GetInvoiceVch used by search
            // and scan. An empty or null result clears the detail grid and skips the selection
            // step.
            IList list = Service.GetInvoiceVchDly(pageParams);
            if (list == null || list.Count == 0)
            {
                Form.GridDetails.Clear();
                return;
            }
            Form.GridDetails.DataSource = list;
            // Selects every row in the grid picked by CheckedRow for the mode, so in goods mode
            // all loaded lines start out selected.
            CheckedRow(true);
        }

        /// <summary>
        /// Builds the columns of both grids. The field names bound here are the keys
        /// BuilderDetailData later reads from selected rows; for example, the detail amount is
        /// bound as tax_total while the bill amount is taxtotal.
        /// </summary>
        internal void FoldBillInvoicemLoading(object sender, EventArgs e)
        {
            Form.GridBill.AllowExpression = true;
            Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("vchcode"));
            Form.GridBill.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype"));
            Form.GridBill.Columns.Add(HHColumn.TextColumn("单据编号", "number"));
            Form.GridBill.Columns.Add(HHColumn.DateColumn("单据日期", "date"));
            Form.GridBill.Columns.Add(HHColumn.TextColumn("摘要", "summary"));
            Form.GridBill.Columns.Add(HHColumn.TextColumn("附加说明", "comment"));
            Form.GridBill.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid"));
            Form.GridBill.Columns.Add(HHColumn.TextColumn("制单人", "inputname"));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("价税合计", "taxtotal"));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("已开票金额", "fintotal"));
            Form.GridBill.Columns.Add(HHColumn.TotalColumn("未开票金额", "finnototal"));

            Form.GridDetails.AllowExpression = true;
            // These empty-caption columns bind vchtype, number, date, vchcode and dlyorder on
            // every detail row. BuilderDetailData takes vchcode and dlyorder from the selected
            // detail rows.
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("", "vchtype", false));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("", "number", false));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("", "date", false));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("", "vchcode", false));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("", "dlyorder", false));
            Form.GridDetails.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid"));
            // The location columns appear only when TraDevVersion is 4. BuilderDetailData copies
            // the kwtypeid, kwfullname and kwusercode fields under the same condition.
            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                Form.GridDetails.Columns.Add(
                    HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid"));
            }
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("数量", "qty"));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("计量单位", "uname"));
            Form.GridDetails.Columns.Add(HHColumn.PriceColumn("单价", "price"));
            Form.GridDetails.Columns.Add(HHColumn.TotalColumn("价税合计", "tax_total"));
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("已开票数量", "finqty"));
            Form.GridDetails.Columns.Add(HHColumn.QtyColumn("未开票数量", "finnoqty"));
            Form.GridDetails.Columns.Add(HHColumn.TotalColumn("已开票金额", "fintotal"));
            Form.GridDetails.Columns.Add(HHColumn.TotalColumn("未开票金额", "finnototal"));
            Form.GridDetails.Columns.Add(HHColumn.TextColumn("备注", "comment"));
        }

        internal void DoAllSelect(object sender, EventArgs e)
        {
            CheckedRow(true);
        }

        internal void DoCancelSelect(object sender, EventArgs e)
        {
            CheckedRow(false);
        }

        /// <summary>
        /// Sets or clears the selection on every row of the grid that matches the current mode. If
        /// SaveData reports no rows, it does nothing.
        /// </summary>
        private void CheckedRow(bool selected)
        {
            GraspGrid grid;
            if (invoiceType.Equals("0"))
            {
                grid = Form.GridBill;
            }
            else
            {
                grid = Form.GridDetails;
            }
            if (grid.SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < grid.RowCount; ++i)
            {
                grid.SetRowSelected(i, selected);
            }
        }

        /// <summary>
        /// Toggles the selection of the current detail row on double-click. If the grid has no
        /// rows, it returns at once.
        /// </summary>
        internal void DoDetailsDoubleClick(object sender, EventArgs e)
        {
            var data = Form.GridDetails.SaveData();
            if (data == null || data.Count == 0)
            {
                return;
            }
            var index = Form.GridDetails.SelectedRowIndex;
            if (Form.GridDetails.GetRowSelected(index))
            {
                Form.GridDetails.SetRowSelected(index, false);
            }
            else
            {
                Form.GridDetails.SetRowSelected(index, true);
            }
        }

        /// <summary>
        /// The grid checked and the error text both depend on the mode. The selection must be
        /// non-empty before the returned data is built.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            IList selectdata;
            if (invoiceType.Equals("0"))
            {
                selectdata = Form.GridBill.SelectedItems;
                UIUtils.CheckError(selectdata == null || selectdata.Count <= 0, "请选择一条或多条单据！");
            }
            else
            {
                selectdata = Form.GridDetails.SelectedItems;
                UIUtils.CheckError(selectdata == null || selectdata.Count <= 0, "请选择一个或多个商品！");
            }
            // Fills ReturnBillData before Form.DoOk, so the caller sees the details when the form
            // reports OK. ScanPromptClosed also calls this with null arguments to finish without a
            // click.
            BuilderDetailData(selectdata);
            Form.DoOk();
        }

        /// <summary>
        /// 构造明细数据
        /// </summary>
        private void BuilderDetailData(IList data)
        {
            IList datelist = new HashObjectList();
            IList selectdata = data;
            // ReturnBillData is the selected bill row itself, so the "details" list added at the
            // end is stored on that row's hash object. In goods mode this row also supplies the
            // header fields for every line.
            ReturnBillData = Form.GridBill.SelectedRowData;
            foreach (IHashObject model in selectdata)
            {
                var hashdata = new HashObject();
                // In bill mode each selected bill becomes one summary entry. The nototal field
                // repeats finnototal but is read without a default.
                if (invoiceType.Equals("0"))
                {
                    hashdata["vchtype"] = model.GetValue<string>("vchtype", "");
                    hashdata["vchcode"] = model.GetValue<string>("vchcode", "");
                    hashdata["number"] = model.GetValue<string>("number", "");
                    hashdata["date"] = model.GetValue<string>("date", "");
                    hashdata["summary"] = model.GetValue<string>("summary", "");
                    hashdata["taxtotal"] = model.GetValue<decimal>("taxtotal", 0);
                    hashdata["fintotal"] = model.GetValue<decimal>("fintotal", 0);
                    hashdata["finnototal"] = model.GetValue<decimal>("finnototal", 0);
                    hashdata["nototal"] = model.GetValue<decimal>("finnototal");//可退金额或可开票金额
                    hashdata["comment"] = model.GetValue<string>("comment", "");
                    hashdata["dlycomment"] = "";
                }
                else
                {
                    // In goods mode the bill-level fields vchtype, number, date, summary and
                    // comment come from the selected bill. The line-level fields come from each
                    // selected detail row.
                    hashdata["vchtype"] = ReturnBillData.GetValue<string>("vchtype", "");
                    hashdata["vchcode"] = model.GetValue<string>("vchcode", "");
                    hashdata["number"] = ReturnBillData.GetValue<string>("number", "");
                    hashdata["date"] = ReturnBillData.GetValue<string>("date", "");
                    hashdata["summary"] = ReturnBillData.GetValue<string>("summary", "");
                    hashdata["dlyorder"] = model.GetValue<string>("dlyorder", "");
                    hashdata["ptypeid"] = model.GetValue<string>("ptypeid", "");
                    if (CarpaClient.SysData.TraDevVersion == 4)
                    {
                        hashdata["kwtypeid"] = model.GetValue<string>("kwtypeid", string.Empty);
                        hashdata["kwfullname"] = model.GetValue<string>("kwfullname", string.Empty);
                        hashdata["kwusercode"] = model.GetValue<string>("kwusercode", string.Empty);
                    }
                    hashdata["qty"] = model.GetValue<decimal>("qty", 0);
                    // The detail grid's tax_total is renamed taxtotal, so both modes return the
                    // amount under the same key.
                    hashdata["taxtotal"] = model.GetValue<decimal>("tax_total", 0);
                    hashdata["uname"] = model.GetValue<string>("uname", "");
                    hashdata["ptypetype"] = model.GetValue<string>("ptypetype", "");
                    hashdata["finqty"] = model.GetValue<decimal>("finqty", 0);//已退数量货已开票数量
                    hashdata["finnoqty"] = model.GetValue<decimal>("finnoqty", 0);//可退数量或可开票数量
                    hashdata["price"] = model.GetValue<decimal>("price", 0);
                    hashdata["fintotal"] = model.GetValue<decimal>("fintotal", 0);
                    hashdata["finnototal"] = model.GetValue<decimal>("finnototal", 0);
                    // finnoqty is copied to both finnoqty and noqty. For example, a line with
                    // finnoqty 3 and finnototal 117 returns finnoqty 3, noqty 3, finnototal 117
                    // and nototal 117.
                    hashdata["noqty"] = model.GetValue<decimal>("finnoqty", 0);
                    hashdata["nototal"] = model.GetValue<decimal>("finnototal");//可退金额或可开票金额
                    hashdata["comment"] = ReturnBillData.GetValue<string>("comment", "");//整单备注
                    // The line's own comment becomes dlycomment, while comment keeps the bill's
                    // overall remark.
                    hashdata["dlycomment"] = model.GetValue<string>("comment", "");
                }
                datelist.Add(hashdata);
            }
            ReturnBillData["details"] = datelist;
        }

        internal void DoRowClick(object sender, EventArgs e)
        {
            // Only the mode value "1" refreshes the details on a row click. Bill mode never loads
            // detail lines here.
            if (invoiceType.Equals("1"))
            {
                LoadInvoiceBillDetails();
            }
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            var data = Form.GridBill.SaveData();
            if (data == null || data.Count == 0)
            {
                return;
            }
            var index = Form.GridBill.SelectedRowIndex;
            if (Form.GridBill.GetRowSelected(index))
            {
                Form.GridBill.SetRowSelected(index, false);
            }
            else
            {
                Form.GridBill.SetRowSelected(index, true);
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        internal void DoSearch(object sender, EventArgs e)
        {
            // The search dialog is seeded with the partner, imode and vchtype from this page's
            // parameters. The results are handled in the Ok handler attached to its form.
            var action = new InvoiceBillSearchAction();
            action.PageParams["bfullname"] = PageParams.GetValue<string>("bfullname", string.Empty);
            action.PageParams["btypeid"] = PageParams.GetValue<string>("btypeid", string.Empty);
            action.PageParams["imode"] = PageParams.GetValue<string>("imode", string.Empty);
            action.PageParams["vchtype"] = PageParams.GetValue<string>("vchtype", string.Empty);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Maps the search form's fields to the service's sz-prefixed keys. The comment
                // filter takes mfullname, and szvchcode "0" is sent.
                IHashObject param = action.Form.SaveData();
                IHashObject InvoiceParam = new HashObject();
                InvoiceParam.Add("szselecttype", invoiceType);
                string type = param.GetValue<string>("invoicetype");
                InvoiceParam.Add("sztype", type);
                InvoiceParam.Add("sznumber", param.GetValue<string>("number"));
                InvoiceParam.Add("szbtypeid", param.GetValue<string>("btypeid"));
                InvoiceParam.Add("szetypeid", param.GetValue<string>("etypeid"));
                InvoiceParam.Add("szdtypeid", param.GetValue<string>("dtypeid"));
                InvoiceParam.Add("szktypeid", param.GetValue<string>("ktypeid"));
                InvoiceParam.Add("szptypeid", param.GetValue<string>("ptypeid"));
                InvoiceParam.Add("szsummary", param.GetValue<string>("summary"));
                InvoiceParam.Add("szcomment", param.GetValue<string>("mfullname"));
                InvoiceParam.Add("szdlycomm", param.GetValue<string>("dlycomm"));
                InvoiceParam.Add("szbdate", param.GetValue<string>("bdate"));
                InvoiceParam.Add("szedate", param.GetValue<string>("edate"));
                // The current user ID is sent both as the input number and as the operator.
                InvoiceParam.Add("szinputno", UserInfo.UserID);
                InvoiceParam.Add("szoperid", UserInfo.UserID);
                InvoiceParam.Add("szvchcode", "0");
                this.Service.GetInvoiceVch(InvoiceParam, delegate(IList list)
                        {
                            // An empty result clears both grids. Otherwise the bill grid shows the
                            // new list and the details reload for whichever bill row is selected.
                            if (list.Count == 0)
                            {
                                Form.GridBill.Clear();
                                Form.GridDetails.Clear();
                            }
                            else
                            {
                                Form.GridBill.Refresh(list);
                                LoadInvoiceBillDetails();
                            }
                        });
            };
        }

        internal void FoldBillInvoicemLoaded(object sender, EventArgs e)
        {
            // In goods mode the details for the initially selected bill are loaded once the form
            // has loaded.
            if (invoiceType.Equals("1"))
            {
                LoadInvoiceBillDetails();
            }
        }

        /// <summary>
        /// 扫单开票
        /// </summary>
        internal void DoScan(object sender, EventArgs e)
        {
            // Shows a text prompt for the scanned content. The entered text is passed to
            // ScanPromptClosed when the prompt closes.
            GraspMessageBox.Prompt("扫码调单", "请扫描二维码", string.Empty, ScanPromptClosed, false, CharsKind.All);
        }
        private void ScanPromptClosed(string strQRContent)
        {
            // The literal "false" returns without any message, while an empty string is reported
            // as a read error.
            if (strQRContent == "false")
            {
                return;
            }
            if (string.IsNullOrEmpty(strQRContent))
            {
                MessageBox.Show("二维码数据获取错误！");
                return;

            }
            // The content must split on '@' into at least three non-empty parts. For "A@B@C", A
            // becomes szvchcode and the filter value, C becomes sznumber, and B is only checked
            // for presence.
            string[] scanData = strQRContent.Split('@');
            if (scanData.Length < 3 || string.IsNullOrEmpty(scanData[0]) || string.IsNullOrEmpty(scanData[1]) || string.IsNullOrEmpty(scanData[2]))
            {
                MessageBox.Show("二维码数据获取错误！");
                return;
            }
            IHashObject InvoiceParam = new HashObject();
            InvoiceParam.Add("szselecttype", invoiceType);
            InvoiceParam.Add("sztype", PageParams.GetValue<string>("type", string.Empty));
            InvoiceParam.Add("sznumber", scanData[2]);
            // The partner comes from this page's parameters, so only bills for that partner match.
            // All other filters are left empty.
            InvoiceParam.Add("szbtypeid", PageParams.GetValue<string>("btypeid", string.Empty));
            InvoiceParam.Add("szetypeid", string.Empty);
            InvoiceParam.Add("szdtypeid", string.Empty);
            InvoiceParam.Add("szktypeid", string.Empty);
            InvoiceParam.Add("szptypeid", string.Empty);
            InvoiceParam.Add("szsummary", string.Empty);
            InvoiceParam.Add("szcomment", string.Empty);
            InvoiceParam.Add("szdlycomm", string.Empty);
            InvoiceParam.Add("szbdate", string.Empty);
            InvoiceParam.Add("szedate", string.Empty);
            InvoiceParam.Add("szinputno", string.Empty);
            InvoiceParam.Add("szoperid", UserInfo.UserID);
            InvoiceParam.Add("szvchcode", scanData[0]);
            this.Service.GetInvoiceVch(InvoiceParam, delegate(IList list)
                {
                    // When the service returns several rows, only those whose vchcode equals the
                    // scanned first part are kept. A single row is used as returned, without this
                    // filter.
                    if (list.Count > 1)
                    {
                        var datelist = ClientBillUtils.TransformList(list);
                        list = datelist.Where(a => a.GetValue<string>("vchcode").Equals(scanData[0])).ToList();
                    }
                    if (list.Count == 0)
                    {
                        // The "not found" message mentions a partner mismatch only when a partner
                        // filter was sent.
                        if (string.IsNullOrEmpty(InvoiceParam.GetValue<string>("szbtypeid")))
                        {
                            MessageBox.Show("未找到相关单据信息！");
                        }
                        else
                        {
                            MessageBox.Show("未找到相关单据信息,请检查往来单位是否一致！");
                        }
                        return;
                    }
                    // Replacing the data source lets LoadInvoiceBillDetails pass its check, and
                    // showing OK undoes the hiding done in Initialize for an empty start.
                    BillIndexDataSource = list;
                    this.Form.BtnOK.IsVisible = true;
                    this.Form.GridBill.Refresh(list);
                    var pub = this.Form.GridBill.SelectedItems;
                    // Selects the first row, clears both grids, and rebinds the list. The details
                    // are then loaded for the selected bill.
                    Form.GridBill.SetRowSelected(0, true);
                    Form.GridBill.SelectedRowIndex = 0;
                    Form.GridBill.Clear();
                    Form.GridDetails.Clear();
                    Form.GridBill.Refresh(list);
                    LoadInvoiceBillDetails();
                    // Selects all rows of the mode's grid, then runs DoOK directly. A successful
                    // scan builds ReturnBillData and closes the form without the user pressing OK.
                    CheckedRow(true);
                    DoOK(null, null);
                });
        }

        #endregion
    }
}
