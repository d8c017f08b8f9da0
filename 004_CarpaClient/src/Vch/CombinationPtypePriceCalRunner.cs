/*
 * Keeps a bill's bundle grid and its component grid in step. Rows in both grids share a
 * "pindexid", and a bundle row whose "iscombinationproduct" is 1 owns every component row with the
 * same value. Bundle-side edits to quantity, tax-inclusive or tax-exclusive totals, tax rate and
 * discount are pushed down onto the matching component rows, while component totals and tax money
 * are summed back up onto the bundle row. Each method reads rows through SaveData, sets the edited
 * field, lets GridCalcRunnerNew recompute the dependent amounts, and writes the row back by its
 * "__rowIndex" with ModifyRowData. When a total is split, the rounding gap is moved onto the
 * component with the largest amount so the parts add up to the bundle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Holds no state beyond the two grids and the calculator given at construction, so every call
    /// works from the grids' current contents.
    /// </summary>
    public class CombinationPtypePriceCalRunner
    {
        /// <summary>
        /// combinationGrid holds the bundle rows and detailsGrid the component rows; the only link
        /// between a row in one and a row in the other is their "pindexid" value.
        /// </summary>
        private DataGrid combinationGrid, detailsGrid;
        /// <summary>
        /// Recomputes the dependent fields of a single row after one field has been set; every
        /// method here sets a field first and then calls the matching method on the row.
        /// </summary>
        private GridCalcRunnerNew GridCalcRunner;

        public CombinationPtypePriceCalRunner(GoodsBillUI pack, GridCalcRunnerNew gridCalcRunner)
        {
            // A missing control is replaced by an empty grid, so later calls find no rows instead
            // of failing on a null grid.
            this.combinationGrid = pack.Form.FindControl<DataGrid>("GridCombination") ?? new DataGrid();
            this.detailsGrid = pack.Form.FindControl<DataGrid>("Grid") ?? new DataGrid();
            this.GridCalcRunner = gridCalcRunner;
        }

        /// <summary>
        /// Pushes a bundle row's qty onto its components. When pindexid is given, the first bundle
        /// row with that id becomes the source; if none matches, the selected row stays the source.
        /// oldValue is the bundle qty before the edit and drives proportional scaling.
        /// </summary>
        public void CombinationPtypeQtyChange(string pindexid = "", decimal oldValue = 0)
        {
            IHashObject comPtypeInfo = combinationGrid.SelectedRowData;
            if (!string.IsNullOrEmpty(pindexid))
            {
                foreach (IHashObject row in combinationGrid.SaveData())
                {
                    // Blank rows carry no fields and are skipped before their pindexid is read.
                    if (row == null || row.Count <= 0)
                    {
                        continue;
                    }
                    if (row.GetValue<string>("pindexid").Equals(pindexid))
                    {
                        comPtypeInfo = row;
                        break;
                    }
                }
            }
            IList detailsRows = detailsGrid.SaveData();
            // Nothing is done without a source row or without any component rows.
            if (comPtypeInfo == null) return;
            if (detailsRows == null || detailsRows.Count <= 0)
                return;
            string ptypeIndex = comPtypeInfo.GetValue<string>("pindexid", string.Empty);
            decimal qty;
            // A real bundle scales each of its components, while any other row copies its qty
            // unchanged onto the component rows sharing its pindexid.
            if (comPtypeInfo.GetValue<int>("iscombinationproduct", 0).Equals(1))
            {
                detailsRows = GetPtypeInfoByCombinationPtype(ptypeIndex);
                qty = comPtypeInfo.GetValue<decimal>("qty");
                //修改子物料数量
                foreach (object detailItem in detailsRows)
                {
                    IHashObject detail = (IHashObject)detailItem;
                    // Keeps each component's ratio to the bundle: a bundle qty going from 2 to 3
                    // turns a component qty of 4 into 3 / 2 * 4 = 6. With no positive old
                    // quantity, the component takes the bundle qty as it is.
                    if (oldValue > 0)
                    {
                        detail["qty"] = qty / oldValue * detail.GetValue<decimal?>("qty");
                    }
                    else
                    {
                        detail["qty"] = qty;
                    }
                    // QtyChange runs before the write-back so the amounts that depend on qty are
                    // refreshed in the same row update.
                    GridCalcRunner.QtyChange(detail);
                    detailsGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
                }
            }
            else
            {
                foreach (object detailItem in detailsRows)
                {
                    IHashObject detail = (IHashObject)detailItem;
                    if (detail.GetValue<string>("pindexid", string.Empty) != ptypeIndex)
                        continue;
                    detail["qty"] = comPtypeInfo.GetValue<decimal>("qty");
                    GridCalcRunner.QtyChange(detail);
                    detailsGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
                }
            }
        }

        /// <summary>
        /// Copies the qty, price, discount, tax and total fields of one row onto the first row with
        /// the same pindexid in the other grid. gridName "grid" means the edit came from the
        /// component grid and is copied into the bundle grid; any other name copies from the bundle
        /// grid into the component grid. Without editRowData, the selected row of the source grid
        /// is used.
        /// </summary>
        public void NormalPtypeChange(string gridName, IHashObject editRowData = null)
        {
            if (editRowData == null)
            {
                editRowData = gridName == "grid" ? detailsGrid.SelectedRowData : combinationGrid.SelectedRowData;
            }
            string ptypeIndex = editRowData.GetValue<string>("pindexid", string.Empty);
            // Rows without a pindexid have no counterpart and are left alone.
            if ( ptypeIndex.IsNullOrEmpty()) return;
            DataGrid fromGrid = gridName == "grid" ? combinationGrid : detailsGrid;         
            IList fromRows = fromGrid.SaveData();
            foreach (IHashObject fromRow in fromRows)
            {
                if (fromRow.GetValue<string>("pindexid", string.Empty) != ptypeIndex) continue;

                // Values are copied as they stand, nulls included, and no recalculation runs on
                // the target row; the break below limits the copy to the first match.
                fromRow["mqty"] = editRowData.GetValue<decimal?>("mqty");
                fromRow["qty"] = editRowData.GetValue<decimal?>("qty");
                fromRow["curmsaleprice"] = editRowData.GetValue<decimal?>("curmsaleprice");
                fromRow["nsaleprice"] = editRowData.GetValue<decimal?>("nsaleprice");
                fromRow["msaleprice"] = editRowData.GetValue<decimal?>("msaleprice");
                fromRow["price"] = editRowData.GetValue<decimal?>("price");
                fromRow["discount"] = editRowData.GetValue<decimal?>("discount");
                fromRow["tax"] = editRowData.GetValue<decimal?>("tax");
                fromRow["curmdiscountprice"] = editRowData.GetValue<decimal?>("curmdiscountprice");
                fromRow["mdiscountprice"] = editRowData.GetValue<decimal?>("mdiscountprice");
                fromRow["discountprice"] = editRowData.GetValue<decimal?>("discountprice");
                fromRow["ndiscountprice"] = editRowData.GetValue<decimal?>("ndiscountprice");
                fromRow["curmtaxprice"] = editRowData.GetValue<decimal?>("curmtaxprice");
                fromRow["ntaxprice"] = editRowData.GetValue<decimal?>("ntaxprice");
                fromRow["mtaxprice"] = editRowData.GetValue<decimal?>("mtaxprice");
                fromRow["taxprice"] = editRowData.GetValue<decimal?>("taxprice");
                fromRow["nsaletotal"] = editRowData.GetValue<decimal?>("nsaletotal");
                fromRow["total"] = editRowData.GetValue<decimal?>("total");
                fromRow["ntotal"] = editRowData.GetValue<decimal?>("ntotal");
                fromRow["discounttotal"] = editRowData.GetValue<decimal?>("discounttotal");
                fromRow["ntaxtotal"] = editRowData.GetValue<decimal?>("ntaxtotal");
                fromRow["taxtotal"] = editRowData.GetValue<decimal?>("taxtotal");
                fromRow["ntaxmoney"] = editRowData.GetValue<decimal?>("ntaxmoney");
                fromRow["taxmoney"] = editRowData.GetValue<decimal?>("taxmoney");
                fromRow["assistantunit"] = editRowData.GetValue<string>("assistantunit");
                fromRow["customassistantunit"] = editRowData.GetValue<string>("customassistantunit");
                fromRow["nqty"] = editRowData.GetValue<decimal?>("nqty");
                fromRow["pricesource"] = editRowData.GetValue<string>("pricesource", "");
                fromGrid.ModifyRowData(fromRow.GetValue<int>("__rowIndex"), fromRow, true);
                break;
            }
        }

        /// <summary>
        /// Splits a bundle's ntaxtotal over its components in proportion to their current
        /// ntaxtotal, then moves any rounding gap onto the largest component. oldValue 0 marks a
        /// fresh calculation, in which components with no amount fall back to combinationqty *
        /// combinationprice * rate. A non-bundle row copies its ntaxtotal straight onto the
        /// component rows that share its pindexid.
        /// </summary>
        public void CombinationTaxTotalChange(IHashObject comPtypeInfo, decimal oldValue = 0)
        {
            IList detailsRows = detailsGrid.SaveData();
            if (comPtypeInfo == null || detailsRows == null || detailsRows.Count == 0)
                return;
            //拆分计税金额
            decimal? allPtypeTaxTotal = comPtypeInfo.GetValue<decimal?>("ntaxtotal");

            string ptypeIndex = comPtypeInfo.GetValue<string>("pindexid", string.Empty);
            if (comPtypeInfo.GetValue<int>("iscombinationproduct", 0).Equals(1))
            {
                detailsRows = GetPtypeInfoByCombinationPtype(ptypeIndex);
                decimal ntaxtotalSum = GetPtypeInfoNTaxTotal(detailsRows);
                // With every component at zero, the divisor becomes the bundle total itself. Each
                // share below then equals the component's own fallback amount, and the closing
                // correction absorbs the rest.
                if (ntaxtotalSum == 0)
                {
                    ntaxtotalSum = allPtypeTaxTotal ?? 0;
                }
                // maxNTaxTotalRowIndex stays at -99 when no component ends with a positive
                // ntaxtotal, which skips the correction step.
                decimal maxNTaxTotal = 0;
                decimal newNTaxTotalSum = 0;
                decimal rowNTaxTotal = 0;
                int maxNTaxTotalRowIndex = -99;//ntaxtotalsum为0 无法拆分组合物料的明细
                //重新计算明细行的不含税金额
                foreach (object detailItem in detailsRows)
                {
                    IHashObject currentChildRow = (IHashObject)detailItem;
                    rowNTaxTotal = currentChildRow.GetValue<decimal>("ntaxtotal", 0);
                    // A null bundle total clears each component's price and lets PriceChange
                    // recompute from it; such rows are not counted toward the sum or the maximum.
                    if (allPtypeTaxTotal == null)
                    {
                        currentChildRow["price"] = null;
                        GridCalcRunner.PriceChange(currentChildRow);
                        currentChildRow["pricesource"] = comPtypeInfo.GetValue<string>("pricesource", string.Empty);
                        detailsGrid.ModifyRowData(currentChildRow.GetValue<int>("__rowIndex"), currentChildRow, true);
                        continue;
                    }
                    //修改组合物料取消其中一条明细，组合物料金额跟编辑之前不同，明细残留没有金额，组合物料金额无法分配到其他明细
                    if (oldValue == 0 && rowNTaxTotal == 0)
                    {
                        rowNTaxTotal = (currentChildRow.GetValue<decimal>("combinationqty", 0) * currentChildRow.GetValue<decimal>("combinationprice", 0) * currentChildRow.GetValue<decimal>("rate", 1)).ToTotal();
                    }
                    // Worked split: a bundle of 100 over components of 30 and 60 (sum 90) gives 30
                    // * 100 / 90 and 60 * 100 / 90, each passed through ToTotal; whatever the two
                    // written values miss of 100 is later added to the 60 row.
                    currentChildRow["ntaxtotal"] = (ntaxtotalSum == 0) ? 0 : ((rowNTaxTotal * allPtypeTaxTotal / ntaxtotalSum).ToTotal());
                    // Discount defaults to 1 when the bundle row has none.
                    currentChildRow["discount"] = comPtypeInfo.GetValue<decimal>("discount", 1);
                    GridCalcRunner.NTaxTotalChange(currentChildRow);
                    currentChildRow["pricesource"] = comPtypeInfo.GetValue<string>("pricesource", string.Empty);
                    detailsGrid.ModifyRowData(currentChildRow.GetValue<int>("__rowIndex"), currentChildRow, true);
                    // The sum and the maximum are read after NTaxTotalChange, so they reflect the
                    // value actually stored on the row.
                    newNTaxTotalSum += currentChildRow.GetValue<decimal>("ntaxtotal", 0);
                    // The strict comparison keeps the first of several equal components as the one
                    // to adjust.
                    if (maxNTaxTotal < currentChildRow.GetValue<decimal>("ntaxtotal", 0))
                    {
                        maxNTaxTotal = currentChildRow.GetValue<decimal>("ntaxtotal", 0);
                        maxNTaxTotalRowIndex = currentChildRow.GetValue<int>("__rowIndex");
                    }
                }               
                // Correction step: the row to adjust is read back from the grid by the index
                // recorded in the loop, and the gap between the bundle total and the written sum
                // is added to or taken from it.
                if (maxNTaxTotalRowIndex != -99 && maxNTaxTotal > 0)
                {
                    //重新计算明细行的含税总金额
                    IHashObject maxNTaxTotalRow = detailsGrid.GetRowData(maxNTaxTotalRowIndex);
                    if (allPtypeTaxTotal == null)
                    {
                        maxNTaxTotalRow["price"] = null;
                        GridCalcRunner.PriceChange(maxNTaxTotalRow);
                        detailsGrid.ModifyRowData(maxNTaxTotalRowIndex, maxNTaxTotalRow, true);
                        return;
                    }
                    else if (allPtypeTaxTotal > newNTaxTotalSum)
                        {
                            // Only the difference is applied, so afterwards the components sum to
                            // the bundle's ntaxtotal: written parts of 33.33 and 66.66 against 100
                            // make the larger one 66.67.
                            rowNTaxTotal = (allPtypeTaxTotal ?? 0) - newNTaxTotalSum;
                            maxNTaxTotalRow["ntaxtotal"] = maxNTaxTotalRow.GetValue<decimal>("ntaxtotal") + rowNTaxTotal;
                        }
                    else if (newNTaxTotalSum > allPtypeTaxTotal)
                    {
                        rowNTaxTotal = (newNTaxTotalSum - allPtypeTaxTotal ?? 0);
                        maxNTaxTotalRow["ntaxtotal"] = maxNTaxTotalRow.GetValue<decimal>("ntaxtotal") - rowNTaxTotal;
                    }
                    // NTaxTotalChange runs again so the adjusted row's dependent fields match its
                    // new ntaxtotal.
                    GridCalcRunner.NTaxTotalChange(maxNTaxTotalRow);
                    detailsGrid.ModifyRowData(maxNTaxTotalRowIndex, maxNTaxTotalRow, true);
                }
            }
            else
            {
                //单品处理
                foreach (object detailItem in detailsRows)
                {
                    IHashObject detail = (IHashObject)detailItem;
                    // Rows without a pindexid are skipped before the comparison.
                    if (detail.GetValue<string>("pindexid") == null || !detail.GetValue<string>("pindexid", string.Empty).Equals(ptypeIndex))
                        continue;
                    detail["ntaxtotal"] = allPtypeTaxTotal;
                    detail["pricesource"] = comPtypeInfo.GetValue<string>("pricesource", string.Empty);
                    detail["discount"] = comPtypeInfo.GetValue<decimal>("discount", 1);
                    GridCalcRunner.NTaxTotalChange(detail);
                    detailsGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);

                }
            }
        }

        /// <summary>
        /// Re-splits every non-empty bundle row with oldValue 0, so components that hold no
        /// ntaxtotal receive their combinationqty * combinationprice * rate fallback share.
        /// </summary>
        public void CombinationTaxTotalChange()
        {
            IList comPtypesData = combinationGrid.SaveData();
            for (int i = 0; i < comPtypesData.Count; i++)
            {
                // Rows that are not HashObject instances, or that have no fields, are skipped.
                var row = comPtypesData[i] as HashObject;
                if (row == null || row.Count <= 0)//引用类型
                {
                    continue;
                }
                CombinationTaxTotalChange(row, 0);
            }
        }

        /// <summary>
        /// Copies the tax rate of the bundle row at rowIndex onto each of its components and
        /// recalculates them with AllTaxChange. The whole component list is then assigned back as
        /// the grid's DataSource in one step, not row by row with ModifyRowData.
        /// </summary>
        public void UpdateAccessoriesPTypeTaxWithCombination(int rowIndex)
        {
           
            if (rowIndex < 0 ||combinationGrid==null ||detailsGrid==null)
                return;
            IHashObject combinationRow = combinationGrid.FindRowData(rowIndex);
            IList detailRows = detailsGrid.SaveData();
            if (combinationRow == null || detailRows == null)
            {
                return;
            }
            string ptypeIndex = combinationRow.GetValue<string>("pindexid", string.Empty);
            decimal ptypeTax = combinationRow.GetValue<decimal>("tax", 0);

            foreach (IHashObject subPtype in detailRows.Cast<IHashObject>().Where(x => x != null))
            {
                if (subPtype.GetValue<string>("pindexid", string.Empty) != ptypeIndex)
                    continue;
                subPtype["tax"] = ptypeTax;
                GridCalcRunner.AllTaxChange(subPtype);
            }
            detailsGrid.DataSource = detailRows;
        }

        /// <summary>
        /// Walks every component row. Rows without a combinationptypeid are plain items copied
        /// across by NormalPtypeChange; for the rest, the bundle's taxtotal is rebuilt from the
        /// component sum. A bundle with several components is rebuilt once per component, and with
        /// the default updatePriceSource it is marked "手工录入" on each pass.
        /// </summary>
        public void PtypeTaxTotalChangeAll()
        {
            IList detailsRows = detailsGrid.SaveData();
            foreach (IHashObject item in detailsRows)
            {
                if (item.GetValue<string>("combinationptypeid", string.Empty).IsNullOrEmpty())
                {
                    // The grid's lower-cased name is passed as gridName, so the copy goes into the
                    // bundle grid only when that name is "grid".
                    NormalPtypeChange(detailsGrid.Name.ToLower(), item);
                }
                else
                    PtypeTaxTotalChange(item.GetValue<string>("pindexid", string.Empty));
            }
        }

        /// <summary>
        /// Sums taxtotal over the bundle's components, treating missing values as 0, and hands the
        /// sum to CalcCombinationPtypePrice; components of 40 and 60 give the bundle a taxtotal of
        /// 100. updatePriceSource decides whether the bundle and its components are marked "手工录入".
        /// </summary>
        public void PtypeTaxTotalChange(string pindexid, bool updatePriceSource = true)
        {
            if (string.IsNullOrEmpty(pindexid))
                return;
            IList ptypes = GetPtypeInfoByCombinationPtype(pindexid);
            decimal pTaxTotal = ptypes.Cast<IHashObject>().Sum(item => item.GetValue<decimal>("taxtotal", 0));
            CalcCombinationPtypePrice(pTaxTotal, pindexid, updatePriceSource);
        }

        /// <summary>
        /// Overload that takes the row itself; only its pindexid is used.
        /// </summary>
        public void PtypeTaxTotalChange(IHashObject _data, bool updatePriceSource = true)
        {
            if (_data == null) return;
            string ptypeIndex = _data.GetValue<string>("pindexid", string.Empty);
            PtypeTaxTotalChange(ptypeIndex, updatePriceSource);
        }

        /// <summary>
        /// Sets the matching bundle row's tax to the sum of ntaxmoney over this bundle's rows in
        /// the component grid. Its ntaxtotal then becomes ntotal plus that
        /// tax.
        /// </summary>
        public void DetailGridTaxPriceChange(IHashObject _data)
        {
            if (_data == null) return;
            string ptypeIndex = _data.GetValue<string>("pindexid", string.Empty);
            IList detailRows = detailsGrid.SaveData();
            decimal ntaxmoney = 0;
            // Example: components with ntaxmoney 13 and 26 give the bundle a tax of 39, and an
            // ntotal of 300 then makes its ntaxtotal 339.
            foreach (IHashObject row in detailRows)
            {
                if (!row.GetValue<string>("pindexid", "").Equals(ptypeIndex))
                    continue;
                ntaxmoney += row.GetValue<decimal>("ntaxmoney", 0);
            }

            IList rows = combinationGrid.SaveData();
            foreach (IHashObject row in rows)
            {
                if (!row.GetValue<string>("pindexid", "").Equals(ptypeIndex))
                {
                    continue;
                }

                row["ntaxmoney"] = ntaxmoney;
                GridCalcRunner.NTaxMoneyChange(row);
                // ntotal is read as a nullable decimal, so a bundle row without ntotal ends up
                // with a null ntaxtotal.
                row["ntaxtotal"] = row.GetValue<decimal?>("ntotal") + ntaxmoney;
                GridCalcRunner.NTaxTotalChange(row);
                combinationGrid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
             }
        }

        /// <summary>
        /// Applies each non-empty bundle row's discount in turn. Every call writes to the
        /// component rows of that bundle only.
        /// </summary>
        public void CombinationDiscountChangeAll()
        {
            IList comPtypesData = combinationGrid.SaveData();
            for (int i = 0; i < comPtypesData.Count; i++)
            {
                var row = comPtypesData[i] as HashObject;
                if (row == null || row.Count <= 0)//引用类型
                {
                    continue;
                }
                CombinationDiscountChange(row);
            }
        }

        /// <summary>
        /// 组合物料拆解明细行，折扣率设置
        /// </summary>
        /// <param name="combinationRowData"></param>
        public void CombinationDiscountChange(IHashObject combinationRowData)
        {           
            // A missing discount is written as null onto each matching component, and
            // AllDiscountChange recomputes that row from it.
            decimal? discount = combinationRowData.GetValue<decimal?>("discount", default(decimal?));
            string ptypeIndex = combinationRowData.GetValue<string>("pindexid", string.Empty);
            foreach (IHashObject row in detailsGrid.SaveData())
            {
                if (row == null || row.Count <= 0 || !row.GetValue<string>("pindexid", string.Empty).Equals(ptypeIndex))
                    continue;
                row["discount"] = discount;
                GridCalcRunner.AllDiscountChange(row);
                detailsGrid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
            }
        }

        /// <summary>
        /// 组合物料拆解明细行，折扣率设置
        /// </summary>
        /// <param name="discount"></param>
        public void CombinationDiscountChange(decimal? discount)
        {
            // Unlike the row overload, this gives every non-empty component row the same discount,
            // whichever bundle it belongs to.
            IList gridRows = detailsGrid.SaveData();

            foreach (IHashObject row in gridRows)
            {
                if (row == null || row.Count <= 0)//引用类型
                {
                    continue;
                }
                row["discount"] = discount;
                GridCalcRunner.AllDiscountChange(row);
                detailsGrid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
            }
        }
        
        /// <summary>        
        /// 组合行物料与子物料的计税金额不一致的时候，把相差的金额补偿到金额最大的一个子物料上去。        
        /// </summary>        
        /// <param name="list">子物料明细清单</param>        
        /// <param name="combinationRowData">组合物料</param> 
        public Carpa.Collections.HashObjectList RemoveTotalDiffrence(IList list, IHashObject combinationRowData)
        {
            // Returns the rows in a new HashObjectList with only the largest-taxtotal row
            // adjusted; this method writes nothing to either grid. Example: a bundle taxtotal of
            // 100 over 33.33 and 66.66 turns the second row into 66.67, then TaxTotalChange and
            // PriceChange recompute it.
            HashObjectList newlist=new HashObjectList();
            decimal? cTaxTotal = combinationRowData.GetValue<decimal?>("taxtotal");
            decimal diffrence = 0;
            decimal max = 0;
            decimal sumTaxTotal = 0;
            // index stays -99 when no row has a positive taxtotal, and then every row is returned
            // unchanged.
            int index = -99;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject detail = list[i] as IHashObject;
                sumTaxTotal += detail.GetValue<decimal>("taxtotal", 0);
                if (max < detail.GetValue<decimal>("taxtotal", 0))
                {
                    max = detail.GetValue<decimal>("taxtotal", 0);
                    index = i;
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject detail = list[i] as IHashObject;
                if (index == i)
                {
                    // A null bundle taxtotal also leaves every row as it is.
                    if (cTaxTotal > sumTaxTotal&&cTaxTotal!=null)
                    {
                        diffrence = (cTaxTotal ?? 0) - sumTaxTotal;
                        detail["taxtotal"] = detail.GetValue<decimal>("taxtotal") + diffrence;
                        GridCalcRunner.TaxTotalChange(detail);
                        GridCalcRunner.PriceChange(detail);
                    }
                    else if (sumTaxTotal > cTaxTotal && cTaxTotal != null)
                    {
                        diffrence = sumTaxTotal - (cTaxTotal ?? 0);
                        detail["taxtotal"] = detail.GetValue<decimal>("taxtotal") - diffrence;
                        GridCalcRunner.TaxTotalChange(detail);
                        GridCalcRunner.PriceChange(detail);
                    }
                }
                newlist.Add(detail);
            }

            // For an empty input, the input list itself is returned, cast to HashObjectList.
            if (newlist == null || newlist.Count == 0)
                return list as HashObjectList;
            return newlist;
        }
         


        /// <summary>        
        /// 组合行物料与子物料的折扣总金额不一致的时候，把相差的金额补偿到金额最大的一个子物料上去。        
        /// </summary>        
        /// <param name="list">子物料明细清单</param>        
        /// <param name="combinationRowData">组合物料</param> 
        public void RemoveDisTotalDiffrence(IList list, IHashObject combinationRowData)
        {
            // Only rows whose pindexid matches the bundle take part. The one row chosen is
            // adjusted by the difference, recomputed with TaxTotalChange and PriceChange, and
            // written back to the component grid.
            decimal? disTotal = combinationRowData.GetValue<decimal?>("discounttotal");
            decimal diffrence = 0;
            decimal max = 0;
            decimal sumDisTotal = 0;
            // -99 means no matching row has a positive discounttotal; then nothing is changed or
            // written back.
            int index = -99;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject detail = list[i] as IHashObject;
                if (!detail.GetValue<string>("pindexid", string.Empty).Equals(combinationRowData.GetValue<string>("pindexid", string.Empty)))
                    continue;
                sumDisTotal += detail.GetValue<decimal>("discounttotal", 0);
                if (max < detail.GetValue<decimal>("discounttotal", 0))
                {
                    max = detail.GetValue<decimal>("discounttotal", 0);
                    index = i;
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject detail = list[i] as IHashObject;
                if (i != index || !detail.GetValue<string>("pindexid", string.Empty).Equals(combinationRowData.GetValue<string>("pindexid", string.Empty)))
                    continue;
                if (disTotal > sumDisTotal && disTotal != null)
                {
                    diffrence = (disTotal ?? 0) - sumDisTotal;
                    detail["taxtotal"] = detail.GetValue<decimal>("taxtotal") + diffrence;
                    GridCalcRunner.TaxTotalChange(detail);
                    GridCalcRunner.PriceChange(detail);
                }
                else if (sumDisTotal > disTotal && disTotal != null)
                {
                    diffrence = sumDisTotal - (disTotal ?? 0);
                    detail["taxtotal"] = detail.GetValue<decimal>("taxtotal") - diffrence;
                    GridCalcRunner.TaxTotalChange(detail);
                    GridCalcRunner.PriceChange(detail);
                }
                detailsGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
            }
        }      

        /// <summary>
        /// Writes pTaxTotal onto the first bundle row with this pindex, then runs TaxTotalChange
        /// before PriceChange so unit prices derive from the new total. With updatePriceSource, the
        /// label is set on the bundle before recalculation and pushed to its components afterwards.
        /// The return stops at the first match.
        /// </summary>
        private void CalcCombinationPtypePrice(decimal pTaxTotal, string pindex, bool updatePriceSource = true)
        {
            IList combinationRows = combinationGrid.SaveData();
            foreach (IHashObject row in combinationRows)
            {
                if (!row.GetValue<string>("pindexid", string.Empty).Equals(pindex))
                    continue;
                row["taxtotal"] = pTaxTotal;
                if (updatePriceSource)
                {
                    row["pricesource"] = "手工录入";
                }
                GridCalcRunner.TaxTotalChange(row);
                GridCalcRunner.PriceChange(row);
                combinationGrid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
                if (updatePriceSource)
                {
                    CombinationPtypePriceSourceChange(pindex, "手工录入"); ;
                }
                return;
            }
        }

        /// <summary>
        /// Returns the pricesource of the first bundle row with this pindexid, or an empty string
        /// when the grid is empty or nothing matches.
        /// </summary>
        public string GetPriceSource(string pindexid)
        {
            IList list = combinationGrid.SaveData();
            if (list == null || list.Count <= 0) return string.Empty;

            foreach (IHashObject item in list)
            {
                if (item.GetValue<string>("pindexid", string.Empty) == pindexid)
                {
                    return item.GetValue<string>("pricesource");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Stamps pricesource on every component row of the bundle; no recalculation runs, since
        /// only the label changes.
        /// </summary>
        private void CombinationPtypePriceSourceChange(string pindexid, string pricesource)
        {
            IList detailsRows = detailsGrid.SaveData();
            if (detailsRows == null || detailsRows.Count <= 0) return;

            foreach (IHashObject detail in detailsRows)
            {
                if (detail.GetValue<string>("pindexid") != null && detail.GetValue<string>("pindexid", string.Empty).Equals(pindexid))
                {
                    detail["pricesource"] = pricesource;
                    detailsGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
                }
            }
        }

        /// <summary>
        /// Gathers the component rows with the given pindexid into a new list. Each keeps its
        /// "__rowIndex", which callers use to write changed rows back to the grid.
        /// </summary>
        public IList GetPtypeInfoByCombinationPtype(string pindex)
        {
            IList detailsRows = detailsGrid.SaveData();
            IList packageInfo = new HashObjectList();
            foreach (IHashObject item in detailsRows)
            {
                if (item.GetValue<string>("pindexid") == null || !item.GetValue<string>("pindexid", string.Empty).Equals(pindex))
                    continue;
                packageInfo.Add(item);
            }
            return packageInfo;
        }

        /// <summary>
        /// Sums ntaxtotal over the given rows, skipping null rows and treating missing values as 0;
        /// a null list gives 0.
        /// </summary>
        private decimal GetPtypeInfoNTaxTotal(IList gridList)
        {
            if (gridList == null)
            {
                return 0;
            }

            return gridList.Cast<IHashObject>().Where(item => item != null).Sum(item => item.GetValue<decimal>("ntaxtotal", 0));
        }

    }
     

}
