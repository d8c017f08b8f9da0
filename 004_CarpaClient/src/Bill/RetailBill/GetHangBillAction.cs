/*
 * Drives a dialog for picking a hang bill. The form's loading event builds the detail grid's
 * columns. When the form finishes loading, or a row in the bill list is clicked, the selected
 * bill's lines are fetched from the service, given unit names and shown in the second grid.
 * Confirming checks each detail line's flag, then stores the chosen bill's vchcode and vchtype in
 * public fields before closing with OK. An empty detail grid cancels the dialog instead.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.RetailBill
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using CarpaServer.Bill.RetailBill.Proxy;

    public class GetHangBillAction : PageAction<GetHangBillForm, GetHangBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void FormLoading(object sender, EventArgs e)
        {
            // Columns are cleared first so that loading the form again does not add a second set
            // of columns.
            base.Form.grid2.Columns.Clear();
            base.Form.grid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The kwtypeid column is added only when SysData.TraDevVersion equals 4, so the number
            // and order of columns depend on that setting.
            if (SysData.TraDevVersion == 4)
            {
                base.Form.grid2.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            base.Form.grid2.Columns.Add(HHColumn.TextColumn("单位", "unitname", true, true, HorizontalAlignment.Left, 0));
            base.Form.grid2.Columns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
            base.Form.grid2.Columns.Add(HHColumn.PriceColumn("单价", "assprice", true, true));
            base.Form.grid2.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            base.Form.grid2.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            base.Form.grid2.Columns.Add(HHColumn.PriceColumn("折后单价", "assdiscountprice", true, true));
            base.Form.grid2.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            // vchcode and flag are grid columns so that SaveData in DoOK returns them, and DoOK
            // reads flag from every saved row.
            base.Form.grid2.Columns.Add(HHColumn.TextColumnVis("vchcode", false, true));
            base.Form.grid2.Columns.Add(HHColumn.TextColumnVis("flag", false, true));
        }

        internal void FormLoaded(object sender, EventArgs e)
        {
            this.LoadBillDetails();
        }

        public void LoadBillDetails()
        {
            IHashObject selectedRowData = base.Form.grid1.SelectedRowData;
            // With no selected row, no request is sent and grid2 keeps whatever it showed before.
            if (selectedRowData != null)
            {
                IHashObject paramHash = new HashObject();
                // mode and ktypeid come from the page parameters, defaulting to 0 and an empty
                // string; vchcode and vchtype come from the selected bill row, defaulting to 0.
                paramHash["mode"] = base.PageParams.GetValue<int>("mode", 0);
                paramHash["vchcode"] = selectedRowData.GetValue<int>("vchcode", 0);
                paramHash["ktypeid"] = base.PageParams.GetValue<string>("ktypeid", string.Empty);
                paramHash["vchtype"] = selectedRowData.GetValue<int>("vchtype", 0);

                // The callback sets unitname on each returned line from its ptypeid and unit
                // before grid2 is refreshed, so the unit column shows names.
                base.Service.GetDetails(paramHash, list => {
                    foreach (IHashObject hash in list)
                    {
                        hash["unitname"] = ClientBillUtils.GetUnitBaseInfo("name", hash.GetValue<string>("ptypeid"), hash.GetValue<int>("unit"));
                    }
                    base.Form.grid2.Refresh(list);
                });
            }
        }

        internal void DoRowClick(object sender, EventArgs e)
        {
            this.LoadBillDetails();
        }

        internal void DoOK(object sender, EventArgs e)
        {
            IList list = base.Form.grid2.SaveData();
            // A null or empty detail list skips the checks and cancels the dialog.
            if ((list != null) && (list.Count > 0))
            {
                foreach (IHashObject obj2 in list)
                {
                    if (obj2.GetValue<int>("flag", 0) == 1)
                    {
                        UIUtils.CheckError(true, "该单存在过期或发货仓库不一致的组合促销商品，将不能被调出。");
                    }
                }
                IHashObject selectedRowData = base.Form.grid1.SelectedRowData;
                // If no bill row is selected, neither DoOk nor DoCancel is called, so the form
                // stays open.
                if (selectedRowData != null)
                {
                    this.vchCode = selectedRowData.GetValue<int>("vchcode", 0);
                    this.vchType = selectedRowData.GetValue<int>("vchtype", 0);
                    base.Form.DoOk();
                }
            }
            else
            {
                base.Form.DoCancel();
            }
        }

        public GetHangBillAction(GetHangBillForm form) : base(form)
        {
        }

        public GetHangBillAction()
        {
        }

        protected override GetHangBillForm CreateForm()
        {
            return GamlReader.LoadForm<GetHangBillForm>("Bill/RetailBill/GetHangBill.gaml");
        }

        /// <summary>
        /// Applies the same unit-name fill and grid2 refresh as the LoadBillDetails callback to a
        /// list passed in.
        /// </summary>
        private void dmo(IList list)
        {
            foreach (IHashObject obj2 in list)
            {
                obj2["unitname"] = ClientBillUtils.GetUnitBaseInfo("name", obj2.GetValue<string>("ptypeid"), obj2.GetValue<int>("unit"));
            }
            base.Form.grid2.Refresh(list);
        }

        /// <summary>
        /// vchCode and vchType are assigned only in DoOK, just before DoOk, and stay 0 until then.
        /// </summary>
        public int vchCode;
        public int vchType;
    }
}
