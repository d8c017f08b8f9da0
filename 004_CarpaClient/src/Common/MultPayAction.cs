/*
 * Runs a multi-account payment dialog: the grid rows are accounts (keyed by `atypeid`) with a
 * `total` amount, and one row is the member-card payment row (`atypeid` 0000200006). `doFormLoad`
 * fills the grid from `SetDataSource`, or from `PageParams` when that is null. `Initialize` wires
 * the cell and total-column handlers. `CanVipEdit` decides from `PageParams` and
 * `VipMultDataSource` whether the member-card row can be edited. `DoOK` checks the wallet rows,
 * records the member-card amount in `SaveTotal` and confirms the form. `DoVipMultPay` opens the
 * multi-card dialog and writes its result back into the grid.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Other.VipCard;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class MultPayAction : PageAction<MultPayForm, MultPayServiceProxy>
    {
        public MultPayAction(MultPayForm form) : base(form)
        {
        }

        public MultPayAction()
        {
        }

        protected override MultPayForm CreateForm()
        {
            return GamlReader.LoadForm<MultPayForm>("Common/MultPay.gaml");
        }

        /// <summary>
        /// Optional preset amounts per account; when set, `doFormLoad` normalises these rows and
        /// copies their totals onto `ServerContext["GridDataSource"]`.
        /// </summary>
        public global::System.Collections.IList SetDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Member cards chosen in the multi-card dialog; null means no choice has been made, and
        /// then `CanVipEdit` allows editing.
        /// </summary>
        public System.Collections.Generic.List<IHashObject> VipMultDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Example: with CardID 0, an empty list, `retailissave` "1" and `total` 5, the result is
        /// false. With CardID 7 and one entry whose `vipcardid` is 7 the result is true, but if
        /// that entry's `vipcardid` is 3 it is false.
        /// </summary>
        public bool CanVipEdit
        {
            get
            {
                if (VipMultDataSource == null)
                {
                    return true;
                }
                bool canEdit = true;
                // A CardID of 0 means the bill has no card of its own; then editing is allowed
                // only while no cards have been picked.
                int cardId = PageParams.GetValue<int>("CardID", 0);
                if (cardId == 0)
                {
                    canEdit = VipMultDataSource.Count == 0;
                    //散客本次付款>0不让选会员支付
                    if (VipMultDataSource.Count == 0
                        && PageParams.GetValue<string>("retailissave", string.Empty) == "1"
                        && (PageParams.GetValue<decimal>("total", 0) != 0))
                    {
                        canEdit = false;
                    }
                }
                else if (VipMultDataSource.Count > 1)
                {
                    // With a bill card, two or more picked cards lock the row.
                    canEdit = false;
                }
                else if (VipMultDataSource.Count == 1)
                {
                    IHashObject temObj = VipMultDataSource[0] as HashObject;
                    // A single picked card must be the bill's own card, otherwise the row is
                    // locked.
                    if (cardId != temObj.GetValue<int>("vipcardid", 0))
                    {
                        canEdit = false;
                    }
                }
                return canEdit;
            }
        }

        /// <summary>
        /// Member-card amount taken from the grid in `DoOK`; it is excluded from the wallet checks.
        /// </summary>
        public decimal SaveTotal { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // A `readonly` page hides OK; `doFormLoad` applies the same flag to the `total`
            // column.
            Form.btnOK.IsVisible = !PageParams.GetValue<bool>("readonly", false);
            // The multi-card button needs a voucher type that `VipMultPayVchtypes` accepts, and a
            // page whose `isfee` is not 1.
            Form.btnVipMultPay.IsVisible = VchTypeHelper.VipMultPayVchtypes((VchType)PageParams.GetValue<int>("vchtype", 0))
                && !(PageParams.GetValue<int>("isfee", 0) == 1);
            Form.grid.CellBeginEdit += DoCellBeginEdit;
            GraspExpressionTextColumn total = Form.grid.Columns["total"] as GraspExpressionTextColumn;
            total.MinValue = 0;
            // The `total` column accepts 0 to 1,000,000,000, with the decimal places taken from
            // `DitDefInfo.DitTotal`.
            total.MaxValue = 1000000000;
            total.DecimalScale = DitDefInfo.DitTotal;
            total.EnterPress += this.doEnterPress;
            total.Change += this.DoTotalChange;
        }

        internal void DoCellBeginEdit(object sender, global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            IHashObject objHash = e.RowData as HashObject;
            if (objHash == null || objHash.Count == 0)
            {
                return;
            }
            // Only the member-card row is gated; an empty or non-hash row passes straight through.
            if (objHash.GetValue<string>("atypeid", string.Empty) == "0000200006")
            {
                e.Cancel = !CanVipEdit;
            }
        }

        /// <summary>
        /// Counts the WeChat rows (non-empty `wxmchid`) and the 000010000400003 rows, but only
        /// those with a positive total. A zero-amount wallet row therefore never triggers the
        /// checks.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            int wxAtypeCount = 0;
            int alipayAtypeCount = 0;
            global::System.Collections.IList objData = base.Form.grid.SaveData();
            foreach (IHashObject obj in objData)
            {
                if (obj.GetValue<string>("atypeid") == "0000200006") //会员支付不计入总额
                {
                    // If several member-card rows exist, the last one seen sets `SaveTotal`.
                    SaveTotal = FormatData.FormatTotal(FormatData.GetHashObject(obj, "total", 0m));
                    // The member-card row itself is not counted toward the wallet checks.
                    continue;
                }
                if (!string.IsNullOrEmpty(obj.GetValue<string>("wxmchid", ""))
                    && FormatData.GetHashObject(obj, "total", 0m) > 0)
                {
                    wxAtypeCount++;
                }
                if (obj.GetValue<string>("atypeid") == "000010000400003" && FormatData.GetHashObject(obj, "total", 0m) > 0)
                {
                    alipayAtypeCount++;
                }
            }
            // The two conditions are handed to `UIUtils.CheckError` with their messages: more than
            // one WeChat row, or a WeChat row and a 000010000400003 row together.
            UIUtils.CheckError(wxAtypeCount > 1, "只能选择一个微信支付科目，请修改！");
            UIUtils.CheckError(wxAtypeCount > 0 && alipayAtypeCount > 0, "只能使用支付宝钱包或微信支付其中一项，请修改！");
            base.Form.DoOk();
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            base.Form.Close();
        }

        internal void doFormLoad(object sender, EventArgs e)
        {
            if (SetDataSource != null)
            {
                // The loop runs backwards so that removing an item does not shift the indexes
                // still to be visited.
                for (int i = SetDataSource.Count - 1; i >= 0; i--)
                {
                    IHashObject item = SetDataSource[i] as HashObject;
                    //过滤435会员折扣付款
                    if (item.GetValue<string>("atypeid") == "000040000390000")
                    {
                        SetDataSource.Remove(item);
                    }
                    // Missing, empty or negative totals all become non-negative numbers; for
                    // example, -30 becomes 30 because of the sign difference noted below.
                    if (!item.ContainsKey("total"))
                    {
                        item["total"] = 0;
                    }
                    if (item.GetValue<string>("total").Equals(string.Empty))
                    {
                        item["total"] = 0;
                    }
                    if (item.GetValue<decimal>("total", 0) < 0)//科目金额的符号有时后台和前台不一致
                    {
                        item["total"] = System.Math.Abs(item.GetValue<decimal>("total", 0));
                    }
                }
                // The template rows come from the server context, and each takes the total of the
                // preset row with the same `atypeid`. If none matches, the row keeps its own
                // total.
                global::System.Collections.IList dataSource = ServerContext["GridDataSource"] as global::System.Collections.IList;
                foreach (IHashObject item in dataSource)
                {
                    string atypeid = item.GetValue<string>("atypeid", string.Empty);
                    foreach (IHashObject set in SetDataSource)
                    {
                        if (atypeid == set.GetValue<string>("atypeid", string.Empty))
                        {
                            item["total"] = set.ContainsKey("total") ? set["total"] : 0;
                            // When several cards are chosen and the member-card row is locked, its
                            // name gets the "（多卡）" suffix.
                            if (atypeid == "0000200006" && !CanVipEdit && VipMultDataSource.Count > 1)
                            {
                                item["afullname"] = item.GetValue<string>("afullname", string.Empty) + "（多卡）";
                            }
                        }
                    }
                }
                Form.grid.DataSource = dataSource;
            }
            else
            {
                // With no preset list, only the first row matching `PageParams` `atypeid` receives
                // `PageParams` `total`.
                global::System.Collections.IList saveData = Form.grid.SaveData();
                foreach (IHashObject data in saveData)
                {
                    if (data.GetValue<string>("atypeid") == PageParams.GetValue<string>("atypeid"))
                    {
                        data["total"] = PageParams.GetValue<decimal>("total");
                        break;
                    }
                }
                Form.grid.DataSource = saveData;
            }
            Form.grid.Columns["total"].IsReadOnly = PageParams.GetValue<bool>("readonly", false);
        }

        internal void doEnterPress(object sender, GraspExpressionColumnPressEventArgs e)
        {
            // Enter on the last row is cancelled and moves focus to OK, so the user can confirm
            // without leaving the grid.
            if (Form.grid.SelectedRowIndex + 1 == Form.grid.RowCount)
            {
                e.Cancel = true;
                Form.btnOK.Focus(true);
            }
        }

        internal void DoALTC(object sender, EventArgs e)
        {
            base.Form.Close();
        }

        /// 小数位
        internal void DoTotalChange(object sender, EventArgs e)
        {
            // For the 000010000400003 row and for WeChat rows (non-empty `wxmchid`), the total is
            // rounded to 2 places and written back. `Math.Round` rounds halves to even, so 12.345
            // becomes 12.34 and 12.355 becomes 12.36.
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null)
            {
                return;
            }
            decimal total = FormatData.GetHashObject(obj, "total", 0m);
            if (obj.GetValue<string>("atypeid", string.Empty) == "000010000400003")
            {
                total = System.Math.Round(total, 2);
                obj["total"] = total;
                Form.grid.ModifySelectedRowData(obj);
                return;
            }
            if (!string.IsNullOrEmpty(obj.GetValue<string>("wxmchid", string.Empty)))
            {
                total = System.Math.Round(total, 2);
                obj["total"] = total;
                Form.grid.ModifySelectedRowData(obj);
            }
        }

        internal void DoVipMultPay(object sender, EventArgs e)
        {
            // The same visibility rule as `Initialize` applies, so a hidden button cannot open the
            // dialog.
            if (!VchTypeHelper.VipMultPayVchtypes((VchType)PageParams.GetValue<int>("vchtype", 0))
                || !Form.btnVipMultPay.IsVisible)
            {
                return;
            }
            IHashObject obj = new HashObject();
            obj["billsavecardid"] = PageParams.GetValue<int>("CardID", 0);
            obj["savetotal"] = 0;
            obj["vchtype"] = PageParams.GetValue<int>("vchtype", 0);
            obj["retailissave"] = PageParams.GetValue<int>("retailissave", 0);
            obj["readonly"] = PageParams.GetValue<bool>("readonly", false);
            // `savetotal` is the first member-card row's current amount, formatted; it is 0 when
            // no such row exists.
            global::System.Collections.IList objData = base.Form.grid.SaveData();
            foreach (IHashObject item in objData)
            {
                if (item.GetValue<string>("atypeid") == "0000200006") //会员支付不计入总额
                {
                    obj["savetotal"] = FormatData.FormatTotal(item.GetValue<decimal>("total", 0));
                    break;
                }
            }
            VipMultPayAction action = new VipMultPayAction();
            // The parameters and the current card list are handed to `VipMultPayAction`.
            obj.CopyTo(action.PageParams);
            action.VipMultDataSource = this.VipMultDataSource;
            action.ExecuteModal();
            // On OK the chosen cards replace `VipMultDataSource`, and `GridDealPayData` receives
            // the returned total, the card count and whether the bill has its own card.
            action.Form.Ok += (object sender1, CancelEventArgs e1) => 
            {
                this.VipMultDataSource = action.VipMultDataSource;
                SalesCommon.GridDealPayData(this.Form.grid, action.ReturnTotal, this.VipMultDataSource.Count, PageParams.GetValue<int>("CardID", 0) > 0);
            };
        }
    }
}
