/*
 * Handles edits to the warehouse, stock-location and date cells of the goods bill grid, always
 * working on the grid's selected row and writing it back with ModifySelectedRowData. When stock
 * locations are on, choosing a warehouse clears any location whose cached warehouse differs from
 * the new one, and sets whether the location column takes tab focus. Choosing a location while the
 * row has no warehouse fills in that location's warehouse from the base-info cache. The
 * selector-selected handlers and the enter-press handlers come in pairs with almost the same
 * bodies. Changing the production date recomputes the expiry date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Browser;

using Carpa;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;


using CarpaServer.Bill.Proxy;


using GraspControls;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using System.Windows;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Print;
using CarpaClient.Bill;
using CarpaClient.Other;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>, IGoodsPage
        where S : WebServiceProxy
    {
        public partial class BillColumns : IDisposable
        {
            /// <summary>
            /// Runs when a warehouse is picked from the selector. For lend-type and job-type
            /// vouchers it first refreshes the row's cost price. Then, if stock locations are
            /// enabled, it checks the location against the new warehouse and sets the location
            /// column's tab stop.
            /// </summary>
            internal void DoKtypeSelectorSelected(Object sender, SelectorSelectedEventArgs e)
            {
                GraspXWSelectorEdit edit = (GraspXWSelectorEdit)(e.Edit);
                DataGrid Grid = edit.Grid;

                // With no selected row, the edits go into a fresh empty object, and that empty
                // object is what later gets written back to the grid.
                IHashObject selData = Grid.SelectedRowData ?? new HashObject();
                if (edit.DataField == "kusercode" || edit.DataField == "kfullname")
                {
                    // On production vouchers the Grid2 grid leaves this handler at once, so it
                    // skips the cost-price step and the stock-location handling below.
                    if (VchTypeHelper.BillProduces(GoodsPageAction.VchModel.VchType) && Grid.Name == "Grid2")
                    {
                        return;
                    }
                    if (VchTypeHelper.BillLends(GoodsPageAction.VchModel.VchType) || VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                    {
                        // GetBillCostPrice is given the row so that it can fill in price data
                        // before the overflow check below reads qty and price.
                        GoodsPageAction.GetBillCostPrice(selData);

                        // Amounts above one billion reset the price to zero. For example, qty 2000
                        // times price 600000 gives 1,200,000,000, so price becomes 0. A qty of 10
                        // at price 500 gives 5000 and is kept.
                        if (selData.GetValue<decimal>("qty") * selData.GetValue<decimal>("price") > 1000000000)
                        {
                            selData["price"] = 0;
                        }

                        Grid.ModifySelectedRowData(selData);
                    }
                }


                // Names the row field that holds the warehouse id, whose usesl flag is read later.
                // Each branch below sets it to the side that was edited, and it stays ktypeid when
                // no branch matches.
                string ktypefieldname = "ktypeid";
                if (SysCon.UseStockLocation)
                {
                    #region 变更库位

                    string sltypeid;
                    // First-side warehouse cells. The location is cleared only when one is set and
                    // its cached owning warehouse differs from the row's ktypeid. For example, a
                    // location cached under warehouse 01 on a row now set to 02 loses its
                    // sltypeid, slusercode and slfullname. A location that matches is kept.
                    if (edit.DataField == "kusercode" || edit.DataField == "kfullname")
                    {
                        sltypeid = (selData.GetValue<string>("sltypeid", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid) && (selData.GetValue<string>("ktypeid", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")))
                        {
                            selData["slfullname"] = string.Empty;
                            selData["slusercode"] = string.Empty;
                            selData["sltypeid"] = string.Empty;
                        }

                        ktypefieldname = "ktypeid";
                    }

                    string sltypeid2;
                    // Second-side warehouse cells follow the same rule using sltypeid2 and
                    // ktypeid2. The names it clears end in 2, such as slfullname2.
                    if (edit.DataField == "kusercode2" || edit.DataField == "kfullname2")
                    {
                        sltypeid2 = (selData.GetValue<string>("sltypeid2", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid2) && (selData.GetValue<string>("ktypeid2", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid2, "ktypeid")))
                        {
                            selData["slfullname2"] = string.Empty;
                            selData["slusercode2"] = string.Empty;
                            selData["sltypeid2"] = string.Empty;

                        }
                        ktypefieldname = "ktypeid2";
                    }

                    string sltypeid3;
                    // A second naming of the second-side warehouse cells. It reads the same
                    // sltypeid2 and ktypeid2, but clears the sl2-prefixed name and code fields.
                    if (edit.DataField == "ktypeid2usercode" || edit.DataField == "ktypeid2name")
                    {
                        sltypeid3 = (selData.GetValue<string>("sltypeid2", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid3) && (selData.GetValue<string>("ktypeid2", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid3, "ktypeid")))
                        {
                            selData["sl2fullname"] = string.Empty;
                            selData["sl2usercode"] = string.Empty;
                            selData["sltypeid2"] = string.Empty;
                        }

                        ktypefieldname = "ktypeid2";
                    }


                    // Written back even when nothing was cleared, so the grid shows the row as it
                    // now stands.
                    Grid.ModifySelectedRowData(selData);

                    // Despite its name, slid holds the warehouse id read from the field chosen
                    // above.
                    string slid = (selData.GetValue<string>(ktypefieldname, "")).ToString();

                    // The cached usesl flag of that warehouse counts as true only when its text is
                    // exactly "1".
                    bool usesl = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", slid, "usesl")).ToString() == "1";

                    Column temCol; //临时列
                    List<string> needCheckProps = new List<string>();
                    // Only one column is checked. It is slfullname for the first side, and
                    // sl2fullname for both second-side namings, including the kusercode2 case.
                    needCheckProps.Add(ktypefieldname == "ktypeid" ? "slfullname" : "sl2fullname");

                    foreach (string colName in needCheckProps)
                    {
                        temCol = Grid.FindColumn(colName);
                        // A visible location column becomes a tab stop only for warehouses that
                        // use locations, so tabbing skips the location cell otherwise. Hidden or
                        // missing columns are left untouched.
                        if (temCol != null && temCol.IsVisible) temCol.IsTabStop = usesl;

                    }

                    #endregion
                }
            }

            /// <summary>
            /// The keyboard counterpart of DoKtypeSelectorSelected. It runs only the stock-location
            /// part. The production-voucher early return and the cost-price step are not applied
            /// here.
            /// </summary>
            internal void OnKtypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
            {
                DataGrid Grid = edit.Grid;
                IHashObject selData = Grid.SelectedRowData ?? new HashObject();
                string ktypefieldname = "ktypeid";
                // Nothing in this method happens unless stock locations are enabled.
                if (SysCon.UseStockLocation)
                {
                    #region 变更库位

                    string sltypeid;
                    if (edit.DataField == "kusercode" || edit.DataField == "kfullname")
                    {
                        sltypeid = (selData.GetValue<string>("sltypeid", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid) && (selData.GetValue<string>("ktypeid", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")))
                        {
                            selData["slfullname"] = string.Empty;
                            selData["slusercode"] = string.Empty;
                            selData["sltypeid"] = string.Empty;
                        }

                        ktypefieldname = "ktypeid";
                    }

                    string sltypeid2;
                    if (edit.DataField == "kusercode2" || edit.DataField == "kfullname2")
                    {
                        sltypeid2 = (selData.GetValue<string>("sltypeid2", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid2) && (selData.GetValue<string>("ktypeid2", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid2, "ktypeid")))
                        {
                            selData["slfullname2"] = string.Empty;
                            selData["slusercode2"] = string.Empty;
                            selData["sltypeid2"] = string.Empty;

                        }

                        ktypefieldname = "ktypeid2";
                    }

                    string sltypeid3;
                    if (edit.DataField == "ktypeid2usercode" || edit.DataField == "ktypeid2name")
                    {
                        sltypeid3 = (selData.GetValue<string>("sltypeid2", "")).ToString();
                        if (!string.IsNullOrEmpty(sltypeid3) && (selData.GetValue<string>("ktypeid2", "")).ToString() != Convert.ToString(AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid3, "ktypeid")))
                        {
                            selData["sl2fullname"] = string.Empty;
                            selData["sl2usercode"] = string.Empty;
                            selData["sltypeid2"] = string.Empty;
                        }

                        ktypefieldname = "ktypeid2";
                    }


                    Grid.ModifySelectedRowData(selData);

                    string slid = (selData.GetValue<string>(ktypefieldname, "")).ToString();

                    // A usesl value of "1" lets the location cell take tab focus. Any other value
                    // makes tabbing skip it.
                    bool usesl = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", slid, "usesl")).ToString() == "1";

                    Column temCol; //临时列
                    List<string> needCheckProps = new List<string>();
                    needCheckProps.Add(ktypefieldname == "ktypeid" ? "slfullname" : "sl2fullname");

                    foreach (string colName in needCheckProps)
                    {
                        temCol = Grid.FindColumn(colName);
                        if (temCol != null && temCol.IsVisible) temCol.IsTabStop = usesl;

                    }

                    #endregion
                }


            }

            /// <summary>
            /// Runs when a stock location is picked. When several warehouses per bill are allowed
            /// and the row's matching warehouse id is empty, it fills the warehouse id, code and
            /// name from the location's cached warehouse. A warehouse that is already set is never
            /// overwritten.
            /// </summary>
            internal void DoSltypeSelectorSelected(Object sender, SelectorSelectedEventArgs e)
            {
                GraspXWSelectorEdit edit = (GraspXWSelectorEdit)(e.Edit);
                DataGrid Grid = edit.Grid;
                IHashObject selData = Grid.SelectedRowData ?? new HashObject();

                // Stays true except on transfer-in and transfer-out vouchers whose sl2 columns are
                // being edited. Those edits change only the location itself.
                bool canupdate = true; //是调拨通用转移

                if (GoodsPageAction.VchModel.VchType == VchType.item_tranin || GoodsPageAction.VchModel.VchType == VchType.item_tranout)
                {
                    if (edit.DataField == "sl2fullname" || edit.DataField == "sl2usercode")
                    {
                        canupdate = false;
                    }
                }

                // When CheckMutiKtype returns false, the row is neither changed nor written back.
                if (GoodsPageAction.CheckMutiKtype())
                {
                    if (canupdate)
                    {
                        if (edit.DataField == "slfullname" || edit.DataField == "slusercode")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid", "")).ToString();
                            // The lookup goes through two steps. The location's cached ktypeid
                            // comes first, and that warehouse's kfullname and kusercode are then
                            // read from the ktype cache.
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["kfullname"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["kusercode"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid"] = ktypeid;
                            }
                        }
                        if (edit.DataField == "slusercode2" || edit.DataField == "slfullname2")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid2", "")).ToString();
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid2", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["kfullname2"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["kusercode2"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid2"] = ktypeid;
                            }
                        }

                        // The sl2-named location cells fill the ktypeid2name and ktypeid2usercode
                        // fields instead of kfullname2 and kusercode2, but share ktypeid2.
                        if (edit.DataField == "sl2usercode" || edit.DataField == "sl2fullname")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid2", "")).ToString();
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid2", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["ktypeid2name"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["ktypeid2usercode"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid2"] = ktypeid;
                            }
                        }
                        Grid.ModifySelectedRowData(selData);
                        // Under TraDevVersion 4 the page action puts focus back on the grid row.
                        // Here that happens only after a write-back, whereas the enter-press
                        // handler does it in every case.
                        if (SysData.TraDevVersion == 4)
                        {
                            ((GoodsBasePageAction)Grid.Form.Action).TargetPageAction.SetGridRowFocus(Grid);
                        }
                    }
                }


            }

            /// <summary>
            /// The keyboard counterpart of DoSltypeSelectorSelected, with the same fill-in rules.
            /// </summary>
            internal void OnSltypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
            {
                DataGrid Grid = edit.Grid;
                IHashObject selData = Grid.SelectedRowData ?? new HashObject();

                bool canupdate = true; //是调拨通用转移

                if (GoodsPageAction.VchModel.VchType == VchType.item_tranin || GoodsPageAction.VchModel.VchType == VchType.item_tranout)
                {
                    if (edit.DataField == "sl2fullname" || edit.DataField == "sl2usercode")
                    {
                        canupdate = false;
                    }
                }

                // As in the selector handler, the row is written back only when multiple
                // warehouses are allowed and the edit is not a blocked transfer sl2 column.
                if (GoodsPageAction.CheckMutiKtype())
                {
                    if (canupdate)
                    {
                        if (edit.DataField == "slfullname" || edit.DataField == "slusercode")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid", "")).ToString();
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["kfullname"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["kusercode"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid"] = ktypeid;
                            }
                        }
                        if (edit.DataField == "slusercode2" || edit.DataField == "slfullname2")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid2", "")).ToString();
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid2", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["kfullname2"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["kusercode2"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid2"] = ktypeid;
                            }
                        }

                        if (edit.DataField == "sl2usercode" || edit.DataField == "sl2fullname")
                        {
                            string ktypeid = (selData.GetValue<string>("ktypeid2", "")).ToString();
                            if (string.IsNullOrEmpty(ktypeid))
                            {
                                string sltypeid = (selData.GetValue<string>("sltypeid2", "")).ToString();
                                ktypeid = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
                                selData["ktypeid2name"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname")).ToString();
                                selData["ktypeid2usercode"] = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kusercode")).ToString();
                                selData["ktypeid2"] = ktypeid;
                            }
                        }
                        Grid.ModifySelectedRowData(selData);
                    }
                }
                // Unlike the selector version, this focus step sits outside both checks above, so
                // it runs even when the row was not updated.
                if (SysData.TraDevVersion == 4)
                {
                    ((GoodsBasePageAction)Grid.Form.Action).TargetPageAction.SetGridRowFocus(Grid);
                }

            }

            public void BCodeColumnChange(Object sender, ColumnChangeEventArgs e)
            {
            }

            /// <summary>
            /// Handles changes to the date columns of the selected row. A new production date
            /// produces a fresh expiry date, and in some page modes the row's batch id is dropped.
            /// </summary>
            public void DoDateChange(Object sender, ColumnChangeEventArgs e)
            {
                DataGrid Grid = ((Column)sender).OwningGrid;
                string dataField = ((Column)sender).DataField;
                var Row2 = Grid.SelectedRowData;
                // A missing or empty row leaves nothing to update.
                if (Row2 == null || Row2.Count == 0)
                    return;

                // Rows with no goods id selected are ignored, because the date calculation needs
                // the goods id.
                if (CustomString.Empty(Row2.GetValue("ptypeid", String.Empty))) return;

                String prodate = FormatData.ObjToString(Row2.GetValue("prodate", ""));
                String usefulenddate = FormatData.ObjToString(Row2.GetValue("usefulenddate", ""));

                // Only the production date drives a recalculation. Editing the expiry date keeps
                // the user's value, though the batch step below still runs.
                if (dataField == "prodate")  //如果是生产日期字段
                {
                    // Clearing the expiry date first lets CalcProAndUsefulendDate work it out from
                    // the production date. Both dates are passed by ref, and its results are
                    // stored back into the row.
                    usefulenddate = String.Empty;
                    ClientBillUtils.CalcProAndUsefulendDate(Row2.GetValue<String>("ptypeid"), ref prodate, ref usefulenddate);

                    Row2["prodate"] = prodate;
                    Row2["usefulenddate"] = usefulenddate;
                }

                if (SysData.TraDevVersion == 4)
                {
                    // Under TraDevVersion 4, when the page's mode for this voucher type and grid
                    // is "I", any date change clears goodsbatchid, whichever date column was
                    // edited.
                    if (TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, Grid.Name, GoodsPageAction.Action.cmode) == "I")
                    {
                        Row2["goodsbatchid"] = string.Empty;
                    }
                }
                // Pushes the changed row back to the grid so that the new dates and the cleared
                // batch show in the cells.
                Grid.ModifySelectedRowData(Row2);

            }
        }


    }
}
