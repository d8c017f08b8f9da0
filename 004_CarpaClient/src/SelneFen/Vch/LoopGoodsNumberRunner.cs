/*
 * Adds a batch of selected item rows to a goods bill grid one at a time and keeps the form
 * temporarily disabled while the batch runs. The counter samwise indexes multData. The
 * two-argument Loop places the current row, either by filling a selected row that holds location
 * or source data but no item, or by appending. It then moves to the three-argument Loop, either
 * directly or from GoodsNumberRunner's batch callback. That overload advances the counter and
 * processes the next row, or, after the last row, re-enables the form and focuses the column from
 * getFouceColumn.
 */
using CarpaClient;
using System.Collections.Generic;
using System.Collections;
using System;
using SelneFen.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using System.Linq;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
    public class LoopGoodsNumberRunner
    {
        /// <summary>
        /// The rows to add, taken from the caller's list; samwise is the position of the row now
        /// being processed.
        /// </summary>
        IList multData;
        /// <summary>
        /// The grid row that receives focus when the batch ends. It is set while the first row is
        /// placed or, for a one-row batch, from the row the grid selected.
        /// </summary>
        int index = 0;//新增行开始位置
        private int samwise;
        private GoodsBillUI Pack;

        public LoopGoodsNumberRunner(HashObjectList multdata, GoodsBillUI Pack) 
        {
            samwise = 0;
            multData = (IList)multdata;
            this.Pack = Pack;
        }

        /// <summary>
        /// 多种包装单位的选择
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multidata"></param>
        /// <param name="Pack"></param>
        /// <param name="afterSetFocus"></param>
        public static void Run(DataGrid grid, HashObjectList multidata, GoodsBillUI Pack, Action afterSetFocus = null)
        {
            // The form stays disabled until the last row is handled, or until an append error or a
            // seniorbreak row re-enables it.
            Pack.Form.IsTemporaryDisabled = true;
            LoopGoodsNumberRunner runner = new LoopGoodsNumberRunner(multidata, Pack);
            runner.Loop(grid, afterSetFocus);
        }

        public static void SetGridFocusWhenAppendPTypeComplete(DataGrid grid, IHashObject targetRowData, int rowIndex, GoodsBillUI ui)
        {
            Column columne = grid.FindColumn(getFouceColumn(targetRowData, grid, ui));
            // The row is selected for every bill type. The column gets focus only outside the two
            // enhanced business bill types, and only when the column exists, is visible and is
            // editable.
            grid.SelectedRowIndex = rowIndex;
            if (ui.BillType != BillType.EnhanceBusinessBill && ui.BillType!= BillType.WEnhanceBusinessBill && columne != null && columne.IsVisible && !columne.IsReadOnly)
                columne.Focus();
        }

        private void Loop(DataGrid grid,IHashObject targetRowData, Action afterSetFocus)
        {
            // The pre-increment moves to the next row. With 3 rows, the calls after rows 0 and 1
            // go on to rows 1 and 2. The call after row 2 makes samwise 3 and ends the batch.
            if ( ++samwise < multData.Count)
            {
                Loop(grid,afterSetFocus);
            }
            else
            {
                // The form is re-enabled before focus moves and before the optional afterSetFocus
                // callback runs.
                Pack.Form.IsTemporaryDisabled = false;
                LoopGoodsNumberRunner.SetGridFocusWhenAppendPTypeComplete(grid, targetRowData, index, Pack);
                if (afterSetFocus != null)
                    afterSetFocus();
            }
        }

        /// <summary>
        /// 循环处理包装单位选择
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="afterSetFocus">焦点后置处理</param>
        private void Loop(DataGrid grid,Action afterSetFocus)
        {
            var rowData = multData[samwise] as IHashObject;//当前要添加到表格中的行数据
            var selRowData = grid.SelectedRowData;
            // The selected row is overwritten instead of appending a new one when it has no item
            // typeid but already carries a source bill type, a location id, or a warehouse or
            // second-warehouse id.
            if (selRowData != null && ((!string.IsNullOrEmpty(selRowData.GetValue<string>("frombilltype")) ||//是组装的整单 
                                        !string.IsNullOrEmpty(selRowData.GetValue<string>("incargoid"))  ||
                                        !string.IsNullOrEmpty(selRowData.GetValue<string>("cargoid"))   ||
                                        !string.IsNullOrEmpty(selRowData.GetValue<string>("outcargoid")) ||
                                        !string.IsNullOrEmpty(selRowData.GetValue<string>("ktypeid")) ||
                                        (selRowData.ContainsKey("ktypeid2") && !string.IsNullOrEmpty(selRowData.GetValue<string>("ktypeid2")))) &&
                                      string.IsNullOrEmpty(selRowData.GetValue<string>("typeid"))))
            {
                // Move bills keep the selected row's inbound location and sale bills its outbound
                // location; both are copied onto the incoming row before it replaces the selected
                // row's data.
                if (this.Pack.BillType == BillType.MoveBill && !string.IsNullOrEmpty(selRowData.GetValue<string>("incargoid")))
                {
                    //移仓整单的两个仓位需要特殊处理
                    rowData["incargoid"] = selRowData.GetValue<string>("incargoid");
                    rowData["cargofullnamein"] = selRowData.GetValue<string>("cargofullnamein");
                }
                else if (this.Pack.BillType == BillType.SaleBill && !string.IsNullOrEmpty(selRowData.GetValue<string>("outcargoid")))
                {
                    rowData["outcargoid"] = selRowData.GetValue<string>("outcargoid");
                    rowData["cargofullnameout"] = selRowData.GetValue<string>("cargofullnameout");
                }

                //生产定单在输入生产数量和总体积两个项目时，修改表格单据后会造成两个单位折算问题，暂时现放开，等商品明细解决单位折算问题，再合并处理
                if ((this.Pack.BillType == BillType.ProductDraftBill || this.Pack.BillType == BillType.DraftBill))
                    selRowData.CopyTo(rowData, copyEmpty: false);                
                // For the two draft bill types, the selected row was first merged into rowData,
                // skipping empty values. Index then points at the overwritten row.
                grid.ModifySelectedRowData(rowData);
                index = grid.SelectedRowIndex;
            }
            else
            {
                //先检查是否允许新增行，保证当前已有行不会被修改
                try
                {
                    // If appending is not allowed, the form is re-enabled and the exception is
                    // rethrown, so existing rows stay unchanged and the form is not left disabled.
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    this.Pack.Form.IsTemporaryDisabled = false;
                    throw;
                }

                //避免在循环中保存数据，第一次进来保存数据
                if (samwise == 0)
                {
                    // On the first row only, index becomes the count of leading non-empty rows.
                    // For rows [A, B, blank], index is 2. If row 0 is selected, index drops to 0
                    // instead.
                    IList ilist = grid.SaveData();
                    for (int i = 0; i < ilist.Count; i++)
                    {
                        IHashObject hashObject = ilist[i] as IHashObject;
                        //是一个空行或最后一行
                        if (hashObject == null || hashObject.Count == 0)
                        {
                            break;
                        }
                        index = i + 1;
                    }

                    if (grid.SelectedRowIndex > -1 && grid.SelectedRowIndex < index)
                    {
                        index = grid.SelectedRowIndex;
                    }
                }
                // A clone of the row is appended, so rowData itself stays separate from the object
                // handed to the grid.
                grid.AppendRowData(rowData.Clone());
            }
            //选中最后一行，方便取同步备货等的数据
            if (multData.Count == 1)
            {
                // For a one-row batch, focus goes to whichever row the grid selected after placing
                // it.
                index = grid.SelectedRowIndex;
            }
            // A seniorbreak flag re-enables the form, is reset to 0 and skips batch-number
            // selection for this row.
            if (rowData.GetValue<int>("seniorbreak") == 1)
            {
                this.Pack.Form.IsTemporaryDisabled = false;
                rowData["seniorbreak"] = 0;
                this.Loop(grid, (multData.Cast<IHashObject>().FirstOrDefault()), afterSetFocus);
            }
            //出售整单，一单多款
            else if (this.Pack.BillType == BillType.SaleBill || (this.Pack.BillType == BillType.QuoteBill && !SysData.allowpopbatch))
            {
                // Sale bills, and quote bills when allowpopbatch is off, skip batch-number
                // selection and move straight on; the first batch row is passed as the focus
                // target.
                this.Loop(grid,(multData.Cast<IHashObject>().FirstOrDefault()), afterSetFocus);
            }
            else 
            {
                // Otherwise the next row is processed only from the GoodsNumberRunner callback.
                // That callback first applies the chosen batch numbers to the selected row, unless
                // the pack reports that no selection is needed.
                GoodsNumberRunner.Run(grid, rowData, false, Pack,
                      (_rowData,GoodsNumberdataList,isFillQty)=>
                      {
                          if(!this.Pack.noGoodsNumeberSelect(grid))
                          {
                            GoodsNumberRunner.AfterGoodsNumberSelected(this.Pack, grid, _rowData, GoodsNumberdataList, grid.SelectedRowIndex, 0, isFillQty);
                          }
                          this.Loop(grid, (multData.Cast<IHashObject>().FirstOrDefault()), afterSetFocus);
                      }
                      );
            }
        }

        /// <summary>
        /// 选择包装单位或商品后，需要将光标停在哪列(内部方法，外部需要类似处理时可调用)
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="grid"></param>
        /// <param name="ui"></param>
        /// <returns></returns>
        public static string getFouceColumn(IHashObject rowData, DataGrid grid, GoodsBillUI ui)
        {
           //自由项商品税控时需要自由项编辑一次
            if(SysData.IsFreeItem && 
                grid.FindColumn("itemid", true) != null &&
                rowData.GetValue<string>("customitemid") != null &&
                rowData.GetValue<string>("customitemfrom") != null &&
                rowData.GetValue<string>("customitemname") != null ){
                // Free items come first. After them, in order, the checks are: date columns, then
                // batch number, then quantity columns, then serial. Before the batch-number test,
                // a consignment settlement bill writes its IfWx checkbox to the row's wxproperty
                // as 1 or 0. Batch number is chosen only under costing mode 0, or under mode 3 for
                // the listed types, an IbSaleBill with IfWx checked, a wx bill whose row has
                // wxproperty "1", or JobIN. It also needs the row's ifusegoodsnum to be "1" or
                // "true" in any case.
                return "itemid";
            }
            
            // Applies to bill types that CheckExists matches against the listed codes, on any grid
            // except the outbound grid. Production date is preferred over expiry date; with
            // neither setting on, the search continues.
            if (((int)ui.BillType).ToString().CheckExists("34,144,126,400,161,403,215,45,160,142,188,201,306,14,16,301") && grid != ui.GridOut)
            {
                if (UserConfig.IfUseProduceDate)
                {
                    return "producedate";
                }
                else if (UserConfig.IfUseValidDate)
                {
                    return "validdate";
                }
            }

            //入库，配置件入库，调拨件入库
            int[] costingZero = {87,88,72,174,169,175,45,46};
            //进货退货，苗木采购，调拨件出库单需销售费用的情况
            int[] wxArray = {166,167,168,172,170,306};
            //如果为委销结算单 IfWx属性需要下次自动取上次；                                 
            if (ui.BillType == BillType.WXBill && ui.IfWx != null)
                grid.SelectedRowData["wxproperty"] = ((bool)ui.IfWx.Value)?1:0;

            //1、0需要选择批号带入 或者 (3并且是下列所有单据) ：入库，配置件入库，进货退货，苗木采购，调拨件入库，调拨件出库
            //委托代销结算单 single需要根据配置来选择 wxArray中的需要根据   配置 3 以及 wxProperty中的单选框判断：出售 = 委托代销结算单  生产入库单 = 委托加工结算单
            if (SysData.Costing == 0 || 
                (SysData.Costing == 3 && 
                  (
                    costingZero.Contains((int)ui.BillType) ||
                    (
                      ui.BillType == BillType.IbSaleBill && ui.Form.FindControl("IfWx")!=null && (bool)((CheckBox)ui.Form.FindControl("IfWx")).Value
                    ) ||
                    (
                      wxArray.Contains((int)ui.BillType) && grid.SelectedRowData.GetValue<string>("wxproperty") =="1"
                    ) ||
                    ui.BillType == BillType.JobIN
                  )
                ))
            {
                //检查是否为共用批次单据
                if(grid.SelectedRowData.GetValue<string>("ifusegoodsnum") != null
                    &&
                    (
                      grid.SelectedRowData.GetValue<string>("ifusegoodsnum") =="1" ||
                      grid.SelectedRowData.GetValue<string>("ifusegoodsnum").ToLower() == "true"
                     )
                   )
                  return "goodsnumber";
                
            }

            //如果为物料消耗单 则直接焦点落在 数量折辅
            if (ui.BillType == BillType.MaterialConsumption)
            {
                // Material consumption bills prefer an editable qty, then mqty; a read-only qty
                // with no mqty falls through to the general rules below.
                if (grid.FindColumn("qty",true) != null && !grid.FindColumn("qty",true).IsReadOnly)
                    return "qty";
                else if(grid.FindColumn("mqty",true) != null)
                    return "mqty";
            }
            //焦点优先落在  折辅数量
            if (grid.FindColumn("mqty",true) != null)
            {
                // Elsewhere mqty wins whenever the grid has it, even if read-only. qty is used
                // only when it is editable, and serial is the fallback when neither applies.
                return "mqty";
            }//如果折辅数量不存在 金融物流的单据支持可编辑数量项的不显示折辅数量 则直接焦点落在 数量
            else if (grid.FindColumn("qty", true) != null && !grid.FindColumn("qty", true).IsReadOnly)
            {
                return "qty";
            }

            return "serial";

        }

    }
}
