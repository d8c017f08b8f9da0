 /*
  * Wires the selector pop-ups in this bill page's detail grids to the page's selection-mode
  * handling. RegisterModeEvent looks up a fixed set of column keys in Form.Grid and, for most
  * keys, in Form.Grid2 as well. For each column it finds, it subscribes that column's
  * Tc.GraspSelector to UpdateTcMode so that the selector passes back its own column and an
  * isEnterPrice flag. Warehouse columns also route bound selections to TcKwSelectedOrEnter, which
  * saves the grid's data and hands it, together with the chosen rows, to LoopKwtypeList. Columns
  * are looked up only once, when RegisterModeEvent runs, so the grids must already have their
  * columns by then.
  */
 using System;
using System.Linq;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Bill;
using GraspControls;
using Carpa.Net;
using CarpaClient;
using CarpaServer.Bill.Proxy;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill
{
    /// <summary>
    /// 货品类单据的多从表根类
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        /// <summary>
        /// Each subscription adds a delegate with +=, so calling this method a second time gives
        /// every column a second handler and UpdateTcMode then runs twice per event. Columns that
        /// are missing when this runs are skipped, and columns added later never get a handler.
        /// </summary>
        private void RegisterModeEvent()
        {
            #region 供应商事件
            // The existence check keeps the Columns["..."] lookup from running for a column this
            // bill layout does not have, so one method can serve bill types whose grids have
            // different columns.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                // The column is expected to be a GraspXWSelectorColumn whose Selector is a
                // Tc.GraspSelector. With the as casts, any other type gives null, and the member
                // access on the next line or in the subscription then throws.
                GraspXWSelectorColumn col = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                // The anonymous delegate captures col, and col is declared inside this if block.
                // Each handler therefore keeps its own column, and a selector event on the
                // supplier column in Grid reports that column, not one registered later.
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            // Same wiring for the second detail grid. Its col is a separate variable, so handlers
            // for Grid and Grid2 never share a captured column.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "pusercode"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["pusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion

            #region 厂商事件
            // The manufacturer code column follows the same pattern: a guarded lookup in each grid
            // and a per-column closure calling UpdateTcMode.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "bcode"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["bcode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "bcode"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["bcode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion
            #region 商品事件
            // The goods name column is registered in both grids, so picking goods from either
            // grid's selector reaches UpdateTcMode with the matching column.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "pfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["pfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }

            #endregion

            #region 客户事件
            // The customer code and name columns (below, outside the region) are each registered
            // in both grids, giving up to four handlers for customers.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kusercode"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["kusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "kusercode"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["kusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion

            // This block sits outside any region but is wired exactly like the customer code
            // column above it.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["kfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "kfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["kfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }

            #region 客户类别事件
            // The customer category columns are looked up only in Form.Grid. If a layout puts them
            // in Form.Grid2, they get no handler.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "ktypeid2usercode"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["ktypeid2usercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "ktypeid2name"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["ktypeid2name"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion
            #region 业务员事件
            // The salesperson columns are also checked only in Form.Grid.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "ausercode"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["ausercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "afullname"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["afullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion
            #region 仓库事件
            // Warehouse columns get two subscriptions instead of one. bindDataSelf runs
            // TcKwSelectedOrEnter, and selectorCollForTc runs UpdateTcMode as for the other
            // columns.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                // The same TcKwSelectedOrEnter method is attached to all four warehouse columns
                // (code and name, in both grids). Inside it, edit.Grid tells which grid raised the
                // event.
                selector.bindDataSelf += new Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);

                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };

            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "kwusercode"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["kwusercode"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.bindDataSelf += new Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.bindDataSelf += new Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "kwfullname"))
            {
                GraspXWSelectorColumn col = Form.Grid2.Columns["kwfullname"] as GraspXWSelectorColumn;
                Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                selector.bindDataSelf += new Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);
                selector.selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(col, isEnterPrice);
                };
            }
            #endregion
            #region 库位事件
            // Both conditions must hold before any location column is wired: the system setting
            // SysCon.UseStockLocation and a bill type accepted by
            // VchTypeHelper.StockLocationVchtypes. If either is false, the sl and sl2 columns get
            // no handlers even when they exist in the grids.
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                //单据发生时 （仓库类型的单据才需要仓位）

                    if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slusercode"))
                    {
                        GraspXWSelectorColumn col = Form.Grid.Columns["slusercode"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;

                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };

                    }
                    // The first location columns are registered in both grids, as are the code and
                    // name columns that follow.
                    if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "slusercode"))
                    {
                        GraspXWSelectorColumn col = Form.Grid2.Columns["slusercode"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };
                    }
                    if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slfullname"))
                    {
                        GraspXWSelectorColumn col = Form.Grid.Columns["slfullname"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };
                    }
                    if (ClientBillUtils.GridColumnIsExist(Form.Grid2, "slfullname"))
                    {
                        GraspXWSelectorColumn col = Form.Grid2.Columns["slfullname"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };
                    }

                    // The second location columns (sl2) are wired only in Form.Grid.
                    if (ClientBillUtils.GridColumnIsExist(Form.Grid, "sl2usercode"))
                    {
                        GraspXWSelectorColumn col = Form.Grid.Columns["sl2usercode"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };
                    }
                    if (ClientBillUtils.GridColumnIsExist(Form.Grid, "sl2fullname"))
                    {
                        GraspXWSelectorColumn col = Form.Grid.Columns["sl2fullname"] as GraspXWSelectorColumn;
                        Tc.GraspSelector selector = col.Selector as Tc.GraspSelector;
                        selector.selectorCollForTc += delegate(bool isEnterPrice)
                        {
                            UpdateTcMode(col, isEnterPrice);
                        };
                    }
            }
            #endregion
        }

        /// <summary>
        /// Handles a warehouse that was picked or entered through a bound selector. edit gives
        /// access to the grid that raised the event, and list holds the chosen records. The method
        /// does nothing except when SysData.TraDevVersion equals 4 and at least one record was
        /// passed.
        /// </summary>
        internal void TcKwSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            // Any other value of SysData.TraDevVersion ends the method at once, so the grid is
            // left untouched.
            if (SysData.TraDevVersion != 4)
                return;

            // An empty selection returns before the snapshot is taken, so LoopKwtypeList is never
            // called with zero records.
            if (list.Count < 1)
                return;


            // The grid's data is saved before any change, so LoopKwtypeList receives the state as
            // it was before the new warehouses are applied.
            var oldData = edit.Grid.SaveData();

            // The focused column is set as a tab stop before the loop starts, so the setting is
            // already in place while the records are processed.
            edit.Grid.FocusedColumn.IsTabStop = true;


            // Passes the saved data, the chosen records and a start index of 0, so processing
            // starts at the first record in list.
            LoopKwtypeList(oldData, list, 0);

        }
    }
}
