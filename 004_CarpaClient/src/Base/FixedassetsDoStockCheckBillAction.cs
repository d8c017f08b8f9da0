/*
 * Runs the page for a fixed-asset stock-check bill, whose grid rows carry a check state in
 * "panstate". Scanning a barcode or importing a file sets that state to 1 for cards already on the
 * bill. Cards found only through the server or the file are added with state 2, and during an
 * import pending rows missing from the file are set to 3. RowRendering colours rows by that state,
 * and DropDownChange lets the user change it by hand. The "isedit" page parameter switches the
 * page to read-only and skips the close prompt, and doVaildata checks the detail rows before the
 * base save checks run.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
using SelneFen.Base;

namespace CarpaClient.Base
{
    /// <summary>
    /// 固定资产盘点业务单
    /// </summary>
	public class FixedassetsDoStockCheckBillAction
        : CarpaClient.Vch.MoneyBillAction<FixedassetsDoStockCheckBillForm
        , CarpaServer.Base.Proxy.FixedassetsDoStockCheckBillServiceProxy>
	{
        /// <summary>
        /// Runs after base initialization so it sees any loaded bill state; a null or blank state
        /// (for example "  ") is replaced with 1.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (Form.State.Value == null) Form.State.Value = 1;
            else if (Form.State.Value.ToString().Trim() == "") Form.State.Value = 1;
        }
        internal void doClosePage(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an editable page (no "isedit" value) asks before closing; setting e.Cancel
            // keeps the page open when the user declines. Read-only pages close without a prompt.
            if (PageParams.GetValue<string>("isedit") == null || PageParams.GetValue<string>("isedit") == "")
                if (!UIUtils.Confirm("是否要关闭固定资产盘点单？"))
                {
                    e.Cancel = true;
                }
        }
        internal void DoEntryCodeEnter(object sender, EnterPressEventArgs e)
        {
            // Both the trimmed barcode and the branch (Subsite) must be present before the grid is
            // searched; all barcode comparisons below are case-insensitive.
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.entryCode.Text.Trim()), "请录入条码!");
            var pstypeid = (Form.Subsite.Value ?? "").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(pstypeid), "请选择分支机构!");

            bool have = false;
            var code = Form.entryCode.Text.Trim();
            var grids = Form.Grid.SaveData();
            // First pass: a row whose barcode matches and whose panstate is already 1 or 2
            // produces the "already checked" error, so scanning "ab1" twice against a row "AB1"
            // reports it the second time.
            for (int i = 0; i < grids.Count; i++)
            {
                var item = Form.Grid.GetRowData(i);
                if (item.GetValue<string>("barcode", "").ToLower() == code.ToLower() && (item.GetValue<string>("panstate") == "1" || item.GetValue<string>("panstate") == "2"))
                {
                    UIUtils.CheckError(true, "该固定资产已盘点过，请确认后重试!");
                }
            }
            // Second pass: only the first row with the matching barcode gets panbarcode and
            // panstate 1, and the method returns there, so any later rows with the same barcode
            // are left untouched.
            for (int i=0;i < grids.Count;i++)
            {
                var item = Form.Grid.GetRowData(i);
                if (item.GetValue<string>("barcode", "").ToLower() == code.ToLower() )
                {
                    have = true;
                    item["panbarcode"] = code;
                    item["panstate"] = "1";
                    Form.Grid.ModifyRowData(i, item, true);
                    return;
                }
            }
            // With no match on the bill, the card is looked up on the server by barcode and
            // branch, and the callback handles the result.
            if (!have)
            {
                //固定资产卡片条码可能与卡片编码不一致，需要根据条码查询出相应的固定资产信息显示出来
                Service.GetAcCardByEntryCode(code,pstypeid, (result) =>
                {
                    if (result.Count != 0)
                    {
                        // Only the first card returned is used; it is appended with panstate 2, so
                        // RowRendering shows it in red.
                        var item = (IHashObject)result[0];
                        item["panbarcode"] = code;
                        item["panstate"] = "2";
                        Form.Grid.AppendRowData(item);
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("不存在该条形码的固定资产！");
                    }
                    
                });

            }
        }

        /// <summary>
        /// Rows that are not HashObject are left as they are; otherwise the default is black,
        /// panstate 2 gives red and 3 gives green, and states 0 and 1 stay black.
        /// </summary>
        internal void RowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject drv = e.RowData as Carpa.Collections.HashObject;
            if (drv == null) return;
            e.TextColor = "black";
            if (drv.GetValue<string>("panstate") == "2") e.TextColor = "red";
            else if (drv.GetValue<string>("panstate") == "3") e.TextColor = "green";
        }
        internal void DropDownChange(object sender, ColumnChangeEventArgs e)
        {
            // Cards with assetsstate 2 or 5 get the old panstate written back. That row is not
            // passed to ModifyRowData, while an accepted change is.
            var item = Form.Grid.SelectedRowData;
            if (UIUtils.CheckAlert(item.GetValue<string>("assetsstate")=="2" || item.GetValue<string>("assetsstate") == "5","状态为“未入账”“已清理”的卡片不能修改盘点状态！"))
            {
                item["panstate"] = e.OldValue;
            }
            else
            {
                item["panstate"] = e.Value;
                Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, item, true);
                // After an accepted change the whole grid is scanned. If any row now has panstate
                // 0 and the bill state text is not empty, the bill state falls back to 1 / "待盘点".
                bool haveStop = false;
                foreach (IHashObject o in Form.Grid.SaveData())
                {
                    if (o.GetValue<string>("panstate") == "0") haveStop = true;
                }
                if (haveStop && Form.BillState.Text.Trim().Length > 0)
                {
                    Form.BillState.Value = "1";
                    Form.BillState.Text = "待盘点";
                }
            }


        }
        /// <summary>
        /// An import needs a branch and a grid in which every detail row is still at panstate 0.
        /// The branch is passed to the upload page as "stypeid".
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            var pstypeid = (Form.Subsite.Value ?? "").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(pstypeid), "请选择分支机构!");

                bool haveStop = false;
                IList vouchDetails = Form.Grid.SaveData();
                for (int i = 0; i < vouchDetails.Count; i++)
                {
                    IHashObject item = (IHashObject)vouchDetails[i];
                    // Null rows are skipped, and the scan stops at the first row that is not 0.
                    if (item == null) continue;
                    if (item.GetValue<string>("panstate") != "0")
                    {
                        haveStop = true;
                        break;
                    }
                }
                UIUtils.CheckError(haveStop, "表体明细盘点状态必须全部为“待盘点”!");
            PageAction act = ObjectFactory.Create<PageAction>(typeof(FixedStockCheckUploadAction), new object[0]);
            act.PageParams["stypeid"] = pstypeid;
            act.ExecuteModal();
            act.Form.Ok += (sender1, e1) =>
            {
                // The upload form returns its rows under "datalist". Barcodes are compared here
                // exactly (case-sensitive), unlike manual entry.
                var item = act.Form.SaveData();
                if (item != null)
                {
                    IList li1 = item.GetValue<IList>("datalist");
                    IList grids = Form.Grid.SaveData();
                    // Example: a grid row B1 at state 0 becomes 3; if the file holds B1 with
                    // assetsstate 1 it then becomes 1, and with assetsstate 5 it becomes 2.
                    for (int i = 0; i < grids.Count; i++)
                    {
                        IHashObject item1 = (IHashObject)grids[i];
                        // Every pending row is first marked 3 (not found); a matching barcode in
                        // the file then overwrites it with 1, or with 2 for a card in asset state 2
                        // or 5.
                        if (item1.GetValue<string>("panstate") == "0")
                        {
                            item1["panstate"] = "3";
                            // Each changed row is also written to the client base-info cache under
                            // "assets"/"cardid", keyed by the row's typeid.
                            Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("assets", "cardid", item1["typeid"], item1);
                            Form.Grid.ModifyRowData(i, item1, true);
                        }
                        for (int j = 0; j < li1.Count; j++)
                        {
                            IHashObject item2 = (IHashObject)li1[j];
                            if (item2.GetValue<string>("barcode", "") == item1.GetValue<string>("barcode", "") && !(item2.GetValue<string>("assetsstate", "") == "2" || item2.GetValue<string>("assetsstate", "") == "5"))
                            {
                                item1["panbarcode"] = item2.GetValue<string>("barcode", "");
                                item1["panstate"] = "1";
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("assets", "cardid", item1["typeid"], item1);
                                Form.Grid.ModifyRowData(i, item1, true);
                                // A matched file row is removed from li1, so the loop after this
                                // one sees only the file rows that matched nothing on the bill.
                                li1.RemoveAt(j);
                            }
                            else if (item2.GetValue<string>("barcode", "") == item1.GetValue<string>("barcode", "") && (item2.GetValue<string>("assetsstate","") == "2"|| item2.GetValue<string>("assetsstate", "") == "5"))
                            {
                                item1["panbarcode"] = item2.GetValue<string>("barcode", "");
                                item1["panstate"] = "2";
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("assets", "cardid", item1["typeid"], item1);
                                Form.Grid.ModifyRowData(i, item1, true);
                                li1.RemoveAt(j);
                            }

                        }
                    }

                    // File rows left in li1 are appended as new grid rows with panstate 2 and
                    // their own barcode as panbarcode; CheckCanAppend is called before each
                    // append.
                    for (int i = 0; i < li1.Count; i++)
                    {
                        IHashObject item1 = (IHashObject)li1[i];
                        item1["panbarcode"] = item1.GetValue<string>("barcode");
                        item1["panstate"] = "2";
                        Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("assets", "cardid", item1["typeid"], item1);
                        Form.Grid.CheckCanAppend();
                        Form.Grid.AppendRowData(item1);
                    }
                }
            };
        }

        /// <summary>
        /// When "isedit" has a value the header, the grid and the query button are disabled, which
        /// pairs with doClosePage skipping its prompt in that mode.
        /// </summary>
        internal void doLoaded(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("isedit") != null && PageParams.GetValue<string>("isedit") != "")
            {
                Form.BillTop.IsEnabled = false;
                Form.Grid.IsEnabled = false;
                Form.btnQueryAtype.IsEnabled = false;
            }
        }
        /// <summary>
        /// The grid is emptied before the base branch-change handling runs, so rows looked up under
        /// the old branch do not remain.
        /// </summary>
        internal void doStypeChange(object sender, EventArgs e)
        {
            Form.Grid.Clear();
            base.doStypeChange(sender, e);
        }
        /// <summary>
        /// Every detail row needs a non-empty usercode, fullname and panstate; only after these
        /// checks does the base validation run.
        /// </summary>
        internal void doVaildata(object sender, EventArgs e)
        {
            IHashObject saveData = Form.SaveData();
            IList detaillist = saveData.GetValue<IList>("details");
            foreach (IHashObject obj in detaillist)
            {
                UIUtils.CheckError(obj.GetValue<string>("usercode", "") == "" || obj.GetValue<string>("fullname", "") == "" || obj.GetValue<string>("panstate", "") == "", "表体明细信息不完整!");
            }
            base.doVaildata(sender, e);
        }
        /// <summary>
        /// Whatever grids are passed in, only Form.Grid is initialized. Any asset-card selector
        /// column on it then receives this action's Pack.
        /// </summary>
        protected override void InitlizeDataGrid(params Galbenia.Windows.Controls.DataGrid[] dataGrids)
        {
            base.InitlizeDataGrid(this.Form.Grid);
            XWSelectorColumn[] selector = GetXWSelector(this.Form.Grid);
            if (selector == null) return;
            foreach (XWSelectorColumn item in selector)
            {
                CarpaClient.Common.AssetCardSelectorColumnSelector sel = item.Selector as CarpaClient.Common.AssetCardSelectorColumnSelector;
                if (sel != null)
                {
                    sel.Pack = Pack;
                }
            }
        }

        public FixedassetsDoStockCheckBillAction(FixedassetsDoStockCheckBillForm form)
            : base(form)
        {
        }
        public FixedassetsDoStockCheckBillAction()
        {
        }
        /// <summary>
        /// Builds the form from its GAML layout file.
        /// </summary>
        protected override FixedassetsDoStockCheckBillForm CreateForm()
        {
             return GamlReader.LoadForm<FixedassetsDoStockCheckBillForm>("Base/FixedassetsDoStockCheckBill.gaml");
        }
	}
}
