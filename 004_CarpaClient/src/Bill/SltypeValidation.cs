/*
 * Checks storage-location entries on bill rows when SysCon.UseStockLocation is on and the VchType
 * passes StockLocationVchtypes. SH, FN and YS are exempt. Other types scan the first grid unless
 * they are QK or QL. There, a row whose warehouse has usesl "1" but no sltypeid fails. SB, SA, WP,
 * QL and QK also scan Grid2, which further checks that the location belongs to the warehouse. The
 * first failing row gets focus and is reported through e.NetworkFaildInvoke; if none fails,
 * e.Invoke runs.
 */
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaServer.Other.Proxy;
using System.Collections;
using Carpa.Collections;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    ///<summary>货位数据校验</summary>
    public class SltypeValidation : GoodsValidation, IExecuteInvoker
    {
        public SltypeValidation(GoodsBill bill)
            : base(bill) 
        {

        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                // A bill opened in PREVIEW state is not checked at all.
                if (this.Action.GoodsBillState.BillOpenState == BillOpenState.PREVIEW)
                {
                    e.Invoke();
                    return;
                }
                IBillClientModel billModel = this.GoodsBill.BillModel;
                //开启了货位管理
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(billModel.VchType))
                {
                    BusinessCommServiceProxy businessCommService = new BusinessCommServiceProxy();
                    // SH, FN and YS pass straight through without scanning either grid.
                    if (billModel.VchType == CarpaServer.Common.Proxy.VchType.SH || billModel.VchType == CarpaServer.Common.Proxy.VchType.FN || billModel.VchType == CarpaServer.Common.Proxy.VchType.YS)
                    {
                        e.Invoke();
                        return;
                    }
                    if (billModel.VchType != CarpaServer.Common.Proxy.VchType.QK && billModel.VchType != CarpaServer.Common.Proxy.VchType.QL)
                    {
                        // Rows from SaveData are read as IHashObject entries in grid order. The
                        // scan returns at the first failing row, so only one error is reported per
                        // run.
                        IList gridData = this.Form.Grid.SaveData();
                        // These labels from GetKtypeName for the ktype and ktype2 fields are
                        // inserted into the first- and second-warehouse messages, so the user is
                        // told which warehouse lacks a location.
                        string cKName = ShowBillHelper.GetKtypeName(billModel.VchType, "ktype");
                        string dKName = ShowBillHelper.GetKtypeName(billModel.VchType, "ktype2");
                        foreach (IHashObject hash in gridData)
                        {
                            // Rows whose ptypetype is "1" are skipped; a missing ptypetype
                            // defaults to "0" and the row is checked.
                            if (hash.GetValue<string>("ptypetype", "0") == "1")
                                continue;
                            // __rowIndex is zero-based and becomes one-based for messages:
                            // __rowIndex 4 gives rowIndex 5, and SetSelectedRowIndex gets 5 - 1 =
                            // 4 again.
                            int rowIndex = hash.GetValue<int>("__rowIndex", 0) + 1;
                            string ktypeID = hash.GetValue<string>("ktypeid", string.Empty);
                            // The row's ktypeid is replaced by a header warehouse when it is empty
                            // or when CheckMutiKtype returns false for this bill type and VchType.
                            // In that case QE, FH, QH, PE and PG take Ktype2's value, and all
                            // other types take Ktype's.
                            if (string.IsNullOrEmpty(ktypeID) || !ClientBillUtils.CheckMutiKtype((int)billModel.BillType, billModel.VchType, 0))
                            {
                                if (billModel.VchType == CarpaServer.Common.Proxy.VchType.QE ||
                                    billModel.VchType == CarpaServer.Common.Proxy.VchType.FH ||
                                    billModel.VchType == CarpaServer.Common.Proxy.VchType.QH ||
                                    billModel.VchType == CarpaServer.Common.Proxy.VchType.PE ||
                                    billModel.VchType == CarpaServer.Common.Proxy.VchType.PG)
                                {
                                    if (billModel.VchType == CarpaServer.Common.Proxy.VchType.PK)
                                        ktypeID = this.Form.Ktype.Value.ToString();
                                    else
                                        ktypeID = this.Form.Ktype2.Value.ToString();
                                }
                                else
                                {
                                    ktypeID = this.Form.Ktype.Value.ToString();
                                }
                            }

                            // With no warehouse id there is no usesl to look up, so the
                            // first-warehouse location test is skipped for this row.
                            if (!string.IsNullOrEmpty(ktypeID))
                            {
                                // usesl is read from the cached ktype base info; only the exact
                                // string "1" makes a location mandatory.
                                string usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString();
                                string sltypeID = hash.GetValue<string>("sltypeid", string.Empty);
                                if (usesl == "1" && string.IsNullOrEmpty(sltypeID))
                                {
                                    this.Form.Grid.Focus();
                                    this.Form.Grid.SetSelectedRowIndex(rowIndex - 1,false);
                                    // The cursor goes to slusercode if that column exists and is
                                    // visible, else to slfullname under the same test; if neither
                                    // is visible, only the row is selected. Focusing the cell is
                                    // queued through the grid's Dispatcher, so it runs after the
                                    // row selection.
                                    Column slusercode = this.Form.Grid.FindColumn("slusercode");
                                    if (slusercode != null && slusercode.IsVisible)
                                    {
                                        this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid.FocusSelectedRowColumn("slusercode"); });
                                    }
                                    else
                                    {
                                        Column slfullname = this.Form.Grid.FindColumn("slfullname");
                                        if (slfullname != null && slfullname.IsVisible)
                                        {
                                            this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid.FocusSelectedRowColumn("slfullname"); });
                                        }
                                    }
                                    // The message carries the one-based row number and the
                                    // first-warehouse label cKName.
                                    e.NetworkFaildInvoke(string.Format("第{0}行数据必须录入{1}货位！", rowIndex, cKName));
                                    return;
                                }
                            }

                            // These types also carry a second warehouse per row, checked the same
                            // way against ktypeid2 and sltypeid2.
                            if (billModel.VchType == CarpaServer.Common.Proxy.VchType.QA || billModel.VchType == CarpaServer.Common.Proxy.VchType.QB
                                || billModel.VchType == CarpaServer.Common.Proxy.VchType.HP || billModel.VchType == CarpaServer.Common.Proxy.VchType.QD
                                || billModel.VchType == CarpaServer.Common.Proxy.VchType.PK)
                            {
                                string ktypeID2 = hash.GetValue<string>("ktypeid2", string.Empty);
                                // An empty ktypeid2, a false CheckMutiKtype result, or VchType HP
                                // makes the row use the header Ktype2 value.
                                if (string.IsNullOrEmpty(ktypeID2) || !ClientBillUtils.CheckMutiKtype((int)billModel.BillType, billModel.VchType, 0) || billModel.VchType == CarpaServer.Common.Proxy.VchType.HP || billModel.VchType == CarpaServer.Common.Proxy.VchType.HP)
                                {
                                    ktypeID2 = this.Form.Ktype2.Value.ToString();
                                }
                                
                                // Same usesl rule as the first warehouse: "1" with an empty
                                // sltypeid2 fails the row.
                                if (!string.IsNullOrEmpty(ktypeID2))
                                {
                                    string usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID2, "usesl").ToString();
                                    string sltypeID2 = hash.GetValue<string>("sltypeid2", string.Empty);
                                    if (usesl == "1" && string.IsNullOrEmpty(sltypeID2))
                                    {
                                        this.Form.Grid.Focus();
                                        this.Form.Grid.SetSelectedRowIndex(rowIndex - 1,false);
                                        // Focus falls back from sl2usercode to sl2fullname, and
                                        // the message uses the second-warehouse label dKName.
                                        Column slusercode2 = this.Form.Grid.FindColumn("sl2usercode");
                                        if (slusercode2 != null && slusercode2.IsVisible)
                                        {
                                            this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid.FocusSelectedRowColumn("sl2usercode"); });
                                        }
                                        else
                                        {
                                            Column slfullname2 = this.Form.Grid.FindColumn("sl2fullname");
                                            if (slfullname2 != null && slfullname2.IsVisible)
                                            {
                                                this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid.FocusSelectedRowColumn("sl2fullname"); });
                                            }
                                        }
                                        e.NetworkFaildInvoke(string.Format("第{0}行数据必须录入{1}货位！", rowIndex, dKName));
                                        return;
                                    }
                                }
                            }

                        }
                    }
                    // Grid2 is scanned for SB, SA, WP, QL and QK; for QL and QK it is the only
                    // grid checked, since the first scan excluded them.
                    if (billModel.VchType == CarpaServer.Common.Proxy.VchType.SB || billModel.VchType == CarpaServer.Common.Proxy.VchType.SA
                        || billModel.VchType == CarpaServer.Common.Proxy.VchType.WP || billModel.VchType == CarpaServer.Common.Proxy.VchType.QL
                        || billModel.VchType == CarpaServer.Common.Proxy.VchType.QK)
                    {
                        IList gridData2 = this.Form.Grid2.SaveData();

                        foreach (IHashObject hash in gridData2)
                        {
                            if (hash.GetValue<string>("ptypetype", "0") == "1")
                                continue;
                            int rowIndex = hash.GetValue<int>("__rowIndex", 0) + 1;
                            string ktypeID = hash.GetValue<string>("ktypeid", string.Empty);
                            // An empty row warehouse falls back to Ktype2 for SB, SA and WP, and
                            // to Ktype for QL and QK. Unlike the first grid, CheckMutiKtype is not
                            // consulted here.
                            if (string.IsNullOrEmpty(ktypeID))
                            {
                                if (billModel.VchType == CarpaServer.Common.Proxy.VchType.SB || billModel.VchType == CarpaServer.Common.Proxy.VchType.SA || billModel.VchType == CarpaServer.Common.Proxy.VchType.WP)
                                {
                                    ktypeID = this.Form.Ktype2.Value.ToString();
                                }
                                else
                                {
                                    ktypeID = this.Form.Ktype.Value.ToString();
                                }
                            }
                            if (!string.IsNullOrEmpty(ktypeID))
                            {
                                string usesl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeID, "usesl").ToString();
                                string sltypeID = hash.GetValue<string>("sltypeid", string.Empty);
                                // Three outcomes fail here. With usesl "1", a missing location
                                // fails, and so does a location whose cached ktypeid differs from
                                // the row's warehouse. With any other usesl, a filled-in location
                                // fails.
                                if (usesl == "1")
                                {
                                    if (string.IsNullOrEmpty(sltypeID))
                                    {
                                        this.Form.Grid2.Focus();
                                        this.Form.Grid2.SetSelectedRowIndex(rowIndex - 1,false);
                                        Column slusercode = this.Form.Grid2.FindColumn("slusercode");
                                        if (slusercode != null && slusercode.IsVisible)
                                        {
                                            this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slusercode"); });
                                        }
                                        else
                                        {
                                            Column slfullname = this.Form.Grid2.FindColumn("slfullname");
                                            if (slfullname != null && slfullname.IsVisible)
                                            {
                                                this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slfullname"); });
                                            }
                                        }
                                        // Grid2 messages carry only the row number, without a
                                        // warehouse label.
                                        e.NetworkFaildInvoke(string.Format("第{0}行数据必须录入货位！", rowIndex));
                                        return;
                                    }
                                    else
                                    {
                                        // The location's owning warehouse comes from the sltype
                                        // cache and is compared as a string: a row warehouse "12"
                                        // passes only if the location's ktypeid is also "12".
                                        string slKtypeID = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeID, "ktypeid").ToString();
                                        if (ktypeID != slKtypeID)
                                        {
                                            this.Form.Grid2.Focus();
                                            this.Form.Grid2.SetSelectedRowIndex(rowIndex - 1,false);
                                            Column slusercode = this.Form.Grid2.FindColumn("slusercode");
                                            if (slusercode != null && slusercode.IsVisible)
                                            {
                                                this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slusercode"); });
                                            }
                                            else
                                            {
                                                Column slfullname = this.Form.Grid2.FindColumn("slfullname");
                                                if (slfullname != null && slfullname.IsVisible)
                                                {
                                                    this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slfullname"); });
                                                }
                                            }
                                            e.NetworkFaildInvoke(string.Format("第{0}行数据货位与仓库不对应！", rowIndex));
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // A location entered on a warehouse whose usesl is not "1" is
                                    // rejected.
                                    if (!string.IsNullOrEmpty(sltypeID))
                                    {
                                        this.Form.Grid2.Focus();
                                        this.Form.Grid2.SetSelectedRowIndex(rowIndex - 1,false);
                                        Column slusercode = this.Form.Grid2.FindColumn("slusercode");
                                        if (slusercode != null && slusercode.IsVisible)
                                        {
                                            this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slusercode"); });
                                        }
                                        else
                                        {
                                            Column slfullname = this.Form.Grid2.FindColumn("slfullname");
                                            if (slfullname != null && slfullname.IsVisible)
                                            {
                                                this.Form.Grid.Dispatcher.BeginInvoke(() => { this.Form.Grid2.FocusSelectedRowColumn("slfullname"); });
                                            }
                                        }
                                        e.NetworkFaildInvoke(string.Format("第{0}行数据不支持货位！", rowIndex));
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached when location management is off, when the VchType is outside
                // StockLocationVchtypes, or when every scanned row passed.
                e.Invoke();
            });
        }
    }
}
