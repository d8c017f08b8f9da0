/*
 * Opens modal detail editors for the selected bill row (style number, serial number, size/colour
 * breakdown) and works out which warehouse, shop and entry-mode codes to pass to them. Each popup
 * method follows the same path: it gathers row and header values into a hash, copies them into the
 * action's PageParams, calls ExecuteModal, and then attaches an Ok handler. That handler writes
 * the returned quantity, serial details and accept quantity back into the row, recomputes the row,
 * and pushes it to the grid. The helper getters choose values from the bill type, the grid name
 * ("Grid" or "Grid2") and the Ktype, Ktype2 and BillType controls on the form. In the getters, a
 * row-level warehouse id is used when it is present and multi-warehouse entry is allowed;
 * otherwise the header selector is used. Several helpers hold no state, and each popup's handlers
 * capture that call's grid, row and action in closures.
 */
using CarpaClient.Bill;
using CarpaClient.Vch;
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using GraspControls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Form = Galbenia.Windows.Controls.Form;
#endregion

namespace CarpaClient.Other
{
    /// <summary>
    /// 单据明细弹窗及仓位取值辅助类
    /// </summary>
    public class TradeversionManager
    {
        /// <summary>
        /// 弹出款号输入窗口
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="grid"></param>
        /// <param name="cMode"></param>
        public static void PopupKwCodeWindow(IHashObject obj, DataGrid grid, string cMode)
        {
            // The selected row is read only to supply the product id for the popup; the rest of
            // the parameters come from obj.
            IHashObject selectRowData = grid.SelectedRowData;

            var action = new KwTypeDetailAction
            {
                PageParams =
                {
                    ["ptypeid"] = selectRowData.GetValue <string>("ptypeid"),
                    ["mode"] = cMode
                }
            };
            // These two calls run before obj is copied, so whatever they put into obj is carried
            // into the popup's PageParams.
            ClientBillUtils.SetPtypeValue(obj);
            ClientBillUtils.SetKtypeValue(obj, obj.GetValue<string>("ktypeid", string.Empty));
            // Copying obj after the ptypeid and mode initialisers means any matching keys already
            // in obj replace those two entries.
            obj.CopyTo(action.PageParams);

            action.ExecuteModal();

            var vchtype = obj.GetValue<VchType>("vchtype");
            //新窗口为模式窗口时,只能在这里添加事件(父窗口)
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                
            };
        }

        /// <summary>
        /// 弹出SN码输入窗口
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="grid"></param>
        /// <param name="cMode"></param>
        public static void PopupSnCodeWindow(IHashObject obj, DataGrid grid, string cMode)
        {
            // The row is captured before the popup opens, and the money-overflow rollback in the
            // Ok handler later restores its qty from this reference.
            IHashObject selectRowData = grid.SelectedRowData;

            var action = new GetSnEditAction
                             {
                                 PageParams =
                                     {
                                         ["ptypeid"] = selectRowData.GetValue<string>("ptypeid"),
                                         ["mode"] = cMode
                                     }
                             };
            ClientBillUtils.SetPtypeValue(obj);
            ClientBillUtils.SetKtypeValue(obj, obj.GetValue<string>("ktypeid", string.Empty));
            // The shop id is also supplied here, unlike the style-number popup, because the serial
            // editor receives ktype, ptype and sltype values.
            ClientBillUtils.SetSLtypeValue(obj, obj.GetValue<string>("sltypeid", string.Empty));
            obj.CopyTo(action.PageParams);

            // The Ok and Closed handlers below are attached only after ExecuteModal has been
            // called, so action.Form must already exist at this point.
            action.ExecuteModal();

            var vchtype = obj.GetValue<VchType>("vchtype");
            //新窗口为模式窗口时,只能在这里添加事件(父窗口)
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The row is re-read when Ok fires, so the write-back goes to whichever row is
                // selected at that moment.
                IHashObject rowdata = grid.SelectedRowData;
                // The int vchtype drives the serial-to-non-serial and kwInDirect checks, while the
                // VchType read before the popup drives the ScanStoreIn and SetKAndSltype logic.
                var vtype = (VchType) obj.GetValue<int>("vchtype", 0);

                // By default the row keeps its own qty; only serial-managed rows (snmancode 1)
                // whose type is not converted to non-serial take the popup's returned count.
                var qty = rowdata.GetValue<decimal>("qty");
                if (obj.GetValue<int>("snmancode", 0) == 1 &&
                    !VchTypeHelper.SntoNosn(vtype))
                {
                    // ReturnQty is the number of serials confirmed in the popup; for example, 3
                    // scanned serials give qty 3.
                    qty = Convert.ToDecimal(action.ReturnQty);
                    if (vchtype == VchType.ScanStoreIn &&
                        action.PageParams.GetValue<int>("iniType", 0) == 1)
                    {
                        // For a ScanStoreIn bill opened with iniType 1 the count is stored as
                        // negative, so 3 serials become -3.
                        qty = qty*-1;
                    }
                    rowdata["qty"] = qty;
                    //序列号回写数量不能大于录入数量
                    if (rowdata.GetValue<int>("qty", 0) > qty)
                        return;
                }

                //Bug编号：0036424 中文描述：简易中间版零售订货销售出的零售金额超出系统规则
                var money = qty *
                            (rowdata.GetValue<string>("retailprice", string.Empty) == ""
                                 ? 0
                                 : rowdata.GetValue<decimal>("retailprice", 0));
                // Retail amount is qty times retailprice, with an empty price treated as 0; for
                // example, 20000 × 60000 = 1.2e9 exceeds the 1e9 limit, so the edit is rolled
                // back.
                if (money > 1000000000)
                {
                    // Rollback restores qty from the row captured before the popup, pushes the row
                    // to the grid and shows the message; the serial details are not written in
                    // this case.
                    rowdata["qty"] = selectRowData.GetValue<decimal>("qty", 0);
                    grid.ModifySelectedRowData(rowdata);
                    GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }

                //款号录入sn后修改数量后自动忽略款号尺码明细
                if (vtype.Equals(VchType.kwInDirect))
                {
                    // For kwInDirect the row is recomputed from the "total" column after SetMixQty
                    // is called with an empty code and zero values; other types recompute from
                    // "qty".
                    ClientBillUtils.SetMixQty(rowdata, string.Empty, 0, 00, 0);
                    ClientBillUtils.RowComput(rowdata, "total");
                }
                else
                    ClientBillUtils.RowComput(rowdata, "qty");

                // Serial details are stored only after the quantity and amount checks pass, so a
                // rejected edit leaves the old sndetails in place.
                rowdata["sndetails"] = action.ReturnData;

                //判断启用sn码的标记是否为入库管理，是则保存进库数量的值
                if (obj.GetValue<int>("snmancode", 0) == 1)
                {
                    // The accept quantity is written only when snmancode is 1; other rows keep
                    // their previous acceptqty.
                    rowdata["acceptqty"] = action.ReturnAccQty;
                }

                // When at least one serial came back on a goods page, warehouse and shop values
                // from the popup's OtherInfo are applied before the row is saved, and focus is
                // handed to the target page's grid.
                if (grid.Form.Action is GoodsBasePageAction &&
                    action.ReturnQty > 0)
                {
                    GetSnEditAction.SetKAndSltype(vchtype, rowdata, action.OtherInfo, true);

                    grid.ModifySelectedRowData(rowdata);

                    if (grid.Form.Action is GoodsBasePageAction)
                    {
                        (grid.Form.Action as GoodsBasePageAction).TargetPageAction
                            .SetGridRowFocus(grid);
                    }
                }
                else
                {
                    // With zero returned serials, or on a page that is not a goods page, the row
                    // is saved without touching its warehouse or shop fields.
                    grid.ModifySelectedRowData(rowdata);
                }
            };

            // 新窗口关闭时,重新设置款号grid的焦点.
            action.Form.Closed += delegate
            {
                // The refocus is queued on the dispatcher, so it runs after the close has finished
                // and restores focus to the column that was active.
                grid.Dispatcher.BeginInvoke(() =>
                {
                    grid.FocusSelectedRowColumn(grid.FocusedColumn.DataField);
                });
            };
        }

        /// <summary>
        /// 弹出SN码输入窗口,合并货品后用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        /// <param name="vchtype"></param>
        /// <param name="param"></param>
        public static void PopUpSnCodeWindowAlfterCombin(DataGrid grid, IHashObject rowData, VchType vchtype, IHashObject param = null)
        {
            // The bill type on the form comes from the hidden "VchType" field and can differ from
            // the vchtype argument, which describes the row's own type.
            var vchTypeForm = (VchType)Convert.ToInt32(grid.Form.FindControl<HiddenField>("VchType").Value);
            // No serial popup is shown for kwInDirect rows in the main "Grid", or for form types
            // that have no detail rows.
            if ((vchtype == VchType.kwInDirect && grid.Name == "Grid") ||
                VchTypeHelper.NoDetailVchtypes(vchTypeForm))
                return;

            var action = new GetSnEditAction
                             {
                                 PageParams =
                                     {
                                         ["ptypeid"] = rowData.GetValue<string>("ptypeid")
                                     }
                             };

            // A supplied param object is used as is, so the caller's hash receives the ktypeid,
            // gridName and mode entries set below.
            IHashObject para = new HashObject();
            if (param != null)
            {
                para = param;
                // For drawInDirect the warehouse is taken from the row's ktypeid2 rather than its
                // ktypeid; only ktypeid is changed in a supplied param.
                if (vchtype == VchType.drawInDirect)
                {
                    para["ktypeid"] = rowData.GetValue<string>("ktypeid2", string.Empty);

                }
                else
                {
                    para["ktypeid"] = rowData.GetValue<string>("ktypeid", string.Empty);

                }
            }
            else
            {
                //sn编辑相关参数
                para["sndetails"] = rowData.GetValue<IList>("sndetails", null);//sn码
                para["qty"] = rowData.GetValue<decimal>("qty", 0);//数量
                para["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);//商品代码
                // The warehouse and shop are resolved by GetSNKtypeid and GetSNSLtypeid, which
                // choose between row and header values according to bill type and grid.
                para["ktypeid"] = GetSNKtypeid(vchtype, grid, rowData);// 仓位
                para["sltypeid"] = GetSNSLtypeid(vchtype, grid, rowData);// 店铺代码
                para["vchtype"] = rowData.GetValue<int>("vchtype", 0);
                para["costprice"] = rowData.GetValue<decimal>("costprice", 0);
                // Batch number, production date and serial number start empty, and type is fixed
                // at 1 for this path.
                para["blockno"] = string.Empty;// 批号
                para["prodate"] = string.Empty;// 生产日期
                para["type"] = 1;
                //sn出库自动回写进库数量.
                para["operatorid"] = UserInfo.UserID;
                para["snno"] = string.Empty;
            }


            para["gridName"] = grid.Name;//sn明细参数
            // The mode is returned as is when the page action's cmode is non-empty; otherwise it
            // is derived from the bill type and grid name.
            para["mode"] = GetCModeByVchtype(vchtype, grid.Name, ((GoodsBasePageAction)grid.Form.Action).cmode);

            para.CopyTo(action.PageParams);

            action.ExecuteModal();

            //新窗口为模式窗口时,只能在这里添加事件(父窗口)
            action.Form.Ok += delegate
                                  {
                                      var rw = rowData;
                                      // The index is read when Ok fires, and the captured rowData
                                      // object is written to that index with ModifyRowData.
                                      var inx = grid.SelectedRowIndex;

                                      // Unlike PopupSnCodeWindow, the returned count always
                                      // replaces qty here, with no snmancode check and no sign
                                      // change.
                                      var qty = Convert.ToDecimal(action.ReturnQty);
                                      // The previous qty is saved before it is overwritten so that
                                      // the amount-limit rollback can restore it.
                                      var oldQty = rw.GetValue<decimal>("qty", 0);
                                      rw["qty"] = qty;

                                      //Bug编号：0036424 中文描述：简易中间版零售订货销售出的零售金额超出系统规则
                                      var money = qty *
                                                  (CustomString.Empty(rw.GetValue<string>("retailprice", string.Empty) )
                                                       ? 0
                                                       : rw.GetValue<decimal>("retailprice", 0));
                                      // Same 1e9 retail-amount limit as the other popups; the row
                                      // keeps its old qty and the new serial details are not
                                      // stored.
                                      if (money > 1000000000)
                                      {
                                          rw["qty"] = oldQty;
                                          grid.ModifySelectedRowData(rw);
                                          GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                                          return;
                                      }

                                      // Unlike PopupSnCodeWindow, acceptqty is written
                                      // unconditionally on this path.
                                      ClientBillUtils.RowComput(rw, "qty");
                                      rw["sndetails"] = action.ReturnData;
                                      //判断启用sn码的标记是否为入库管理，是则保存进库数量的值
                                      rw["acceptqty"] = action.ReturnAccQty;

                                      if (grid.Form.Action is GoodsBasePageAction &&
                                          action.ReturnQty > 0)
                                      {
                                          GetSnEditAction.SetKAndSltype(vchtype, rw, action.OtherInfo, true);
                                          // The final true argument to ModifyRowData is passed on
                                          // both branches.
                                          grid.ModifyRowData(inx, rw, true);

                                          (grid.Form.Action as GoodsBasePageAction).TargetPageAction
                                              .SetGridRowFocus(grid);
                                      }
                                      else
                                      {
                                          grid.ModifyRowData(inx, rw, true);
                                      }
                                  };
        }

        /// <summary>
        /// 弹出码单明细输入窗口
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="grid"></param>
        public static void PopupMxmMangeWindow(IHashObject obj, DataGrid grid)
        {
            // The style/colour breakdown popup gets its parameters from obj plus the vchtype of
            // the selected row.
            var action = new MxmMangeInputAction();

            // The warehouse value is normalised in obj before copying, so the popup sees the
            // adjusted ktypeid.
            ClientBillUtils.SetKtypeValue(obj, obj.GetValue<string>("ktypeid", string.Empty));

            obj.CopyTo(action.PageParams);
            //sn明细参数
            action.PageParams["vchtype"] = grid.SelectedRowData.GetValue<int>("vchtype", 0);

            // The Ok handler below is attached after ExecuteModal has been called.
            action.ExecuteModal();

            //新窗口为模式窗口时,只能在这里添加事件(父窗口)
            action.Form.Ok += delegate
            {
                // Reads the row selected when Ok fires and saves its qty before the popup's totals
                // overwrite it.
                var rw = grid.SelectedRowData;
                var oldQty = rw.GetValue<decimal>("qty", 0);
                //编辑明细返回columns列配置
                rw["pgdetail"] = action.pgDetailStr;
                //编辑后获取数量
                rw["pgholinqty"] = action.PgQty;
                // The total qty and the in-holder and holder quantities, along with their accept
                // counterparts, are all taken from the popup before the limit check.
                rw["qty"] = action.Qty;
                rw["pgholqty"] = action.HolQty;

                rw["acceptqty"] = action.AcceptQty;
                rw["acceptpgholqty"] = action.AcceptHolQty;
                rw["acceptpgholinqty"] = action.AcceptPgQty;
                rw["pgdetailstr"] = action.returnValue;

                //Bug编号：0036424 中文描述：简易中间版零售订货销售出的零售金额超出系统规则
                var qty = Convert.ToDecimal(action.Qty);
                var money = qty *
                            (rw.GetValue<string>("retailprice", string.Empty) == ""
                                 ? 0
                                 : rw.GetValue<decimal>("retailprice", 0));
                if (money > 1000000000)
                {
                    // On overflow only qty goes back to the old value; the pg and accept fields
                    // written above keep the popup's values, and pgdetaildata is not updated.
                    rw["qty"] = oldQty;
                    grid.ModifySelectedRowData(rw);
                    GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }

                ClientBillUtils.RowComput(rw, "qty");
                // The detail data is stored only after a successful recompute, immediately before
                // the row is pushed to the grid.
                rw["pgdetaildata"] = action.returnData;//编辑后明细数据

                grid.ModifySelectedRowData(rw);
            };
        }


        /// <summary>
        /// 获取大数据编辑方式, 根据单据类型得到不同的大数据编辑方式, 默认情况下为I
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="gridName"></param>
        /// <param name="PgCMode"></param>
        /// <returns></returns>
        public static string GetPgCMode(VchType vchType, string gridName = "Grid", string PgCMode = "")
        {
            // A non-empty explicit mode always wins; the rules below apply only when the caller
            // passes an empty string.
            if (!string.IsNullOrEmpty(PgCMode))
            {
                return PgCMode;
            }
            // chkInDirect always maps to "F", and this check runs before the double-grid rules.
            if (vchType == VchType.chkInDirect)
            {
                return "F";
            }
            // For double-grid bills the result depends on the grid name; for example, ations on
            // "Grid2" gives "S", while ations on "Grid" gives "I".
            if (VchTypeHelper.BillDoubleGrid(vchType))
            {
                //款色合并录入的GRID款色不同(S),调换色不同(S),尺码不同(I),其他不同(I)
                //调换色合并录入的GRID款色不同(S),调换色不同(I),尺码不同(I),其他不同(I)
                if (((vchType == VchType.pruOrder || vchType == VchType.pruInDirect)
                   && gridName == "Grid")
                  || (vchType == VchType.ations && gridName == "Grid2"))
                {
                    // 返回S,防止调换色不同,录入到GRID
                    return "S";
                }
                // pruInDirect on "Grid" is already covered by the condition above, so this branch
                // returns the same "S".
                if (vchType == VchType.pruInDirect && gridName == "Grid")
                {
                    return "S";
                }
                return "I";
            }
            // Single-grid bill types in the select-job group use "S"; every other type falls
            // through to the default "I".
            if (VchTypeHelper.SelectJobVchtypes(vchType))
            {
                return "S";
            }
            return "I";
        }

        /// <summary>
        /// 获取大数编辑时的视图 (停止)-"V", (执行)-"A", 其他-"E"
        /// </summary>
        /// <param name="billCurrentState"></param>
        /// <returns></returns>
        public static string GetPgView(BillCurrentState billCurrentState)
        {
            // Returns "V" for a stopped bill, "A" for an executing bill and "E" for every other
            // state; DealBillSnData maps both stopped and executing states to "V" instead.
            if (billCurrentState == BillCurrentState.Stop)
            {
                return "V";
            }
            if (billCurrentState == BillCurrentState.Execute)
            {
                return "A";
            }
            return "E";
        }

        /// <summary>
        /// 获取仓位值
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        public static string GetSNKtypeid(VchType vchType, DataGrid grid, IHashObject rowData)
        {
            // Only goods pages carry the Ktype, Ktype2 and BillType controls, so any other form
            // yields an empty warehouse id.
            var form = grid.Form;
            if (!(form is GoodsBasePageForm))
            {
                return string.Empty;
            }
            var ktypeid = "";
            // The lookups assume the goods page defines controls with these names; they are read
            // below without null checks.
            var billTypeCBox = form.FindControl<GraspDropDownEdit>("BillType");
            var ktypeBox = form.FindControl<GraspXWSelectorEdit>("Ktype");
            var ktypeBox2 = form.FindControl<GraspXWSelectorEdit>("Ktype2");


            //双GRID---一个为表头信息,一个为表体信息
            if (VchTypeHelper.BillDoubleGrid(vchType))
            {
                // For kwInDirect in the detail grid "Grid2" the row's own warehouse id is used,
                // falling back to the Ktype header value when the row value is empty.
                if (
                    vchType == VchType
                        .kwInDirect
                    && grid.Name == "Grid2")
                {
                    ktypeid = CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty))
                                  ? Convert.ToString(ktypeBox.Value)
                                  : rowData.GetValue<string>("ktypeid", string.Empty);

                    return ktypeid;
                }
                // For pruOrder on "Grid", or for ations/pruInDirect on "Grid2", a row warehouse is
                // used only when multi-warehouse entry is allowed; otherwise the header selector
                // for that grid is used.
                if ((vchType == VchType.pruOrder
                     && grid.Name == "Grid")
                    || ((VchTypeHelper.CheckExists(vchType, new[] { VchType.ations, VchType.pruInDirect })
                         && grid.Name == "Grid2")))
                {
                    //仓位下拉框显示且款号、色码对照、调换色允许多仓位，且表体VchiceGoods里的仓位不为空时
                    if (ClientBillUtils.CheckMutiKtype(billTypeCBox.IsVisible ? billTypeCBox.SelectedIndex : 0,
                          vchType, 0)
                        && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)))
                    {
                        ktypeid = rowData.GetValue<string>("ktypeid", string.Empty);
                    }
                    else
                    {
                        //当为旧调换色时
                        ktypeid = grid.Name == "Grid"
                                      ? Convert.ToString(ktypeBox.Value)
                                      : Convert.ToString(ktypeBox2.Value);


                    }
                }
                else if ((VchTypeHelper.CheckExists(vchType, new[] { VchType.ations, VchType.pruInDirect })
                    && grid.Name == "Grid"))
                {
                    //当为旧调换色时
                    ktypeid = !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty))
                                  ? rowData.GetValue<string>("ktypeid", string.Empty)
                                  : Convert.ToString(ktypeBox.Value);
                }
                else
                {
                    // For any other double-grid combination, an empty row warehouse falls back to
                    // the Ktype2 header rather than Ktype.
                    ktypeid = !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty))
                                  ? rowData.GetValue<string>("ktypeid", string.Empty)
                                  : Convert.ToString(ktypeBox2.Value);

                }
                // Double-grid bills return here, so the single-grid overrides below never apply to
                // them.
                return ktypeid;
            }

            //查询
            //仓位下拉框显示且款号、色码对照、调换色允许多仓位，且表体VchiceGoods里的仓位不为空时
            if (ClientBillUtils.CheckMutiKtype(billTypeCBox.IsVisible ? billTypeCBox.SelectedIndex : 0,
                  vchType, 0)
                && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)))
            {
                // For single-grid bills the row warehouse is used only when multi-warehouse is
                // allowed and the row has a value; the checks that follow can still replace it.
                ktypeid = rowData.GetValue<string>("ktypeid", string.Empty);
            }
            // 点验货（大数）的变动仓位.
            else if (VchTypeHelper.PhysicalStocksVchtypes(vchType))
            {
                // Physical stock-count types read the second header warehouse.
                ktypeid = Convert.ToString(ktypeBox2.Value);
            }
            else
            {
                ktypeid = Convert.ToString(ktypeBox.Value);
            }
            //汽车零配件传配送公司
            if (vchType == VchType.psdsOrder || vchType == VchType.drawOrder)
            {
                // For psdsOrder and drawOrder the result is the fixed code "00000", whatever was
                // chosen above.
                ktypeid = "00000";
            }
            //盘点差异单用出仓位查商品数据 仓位下拉框空值
            if (vchType == VchType.chkDiffInDirect)
            {
                // chkDiffInDirect always uses Ktype2, overriding the earlier choice.
                ktypeid = Convert.ToString(ktypeBox2.Value);
            }

            // For these transfer types, drawInDw uses the inbound side (ktypeid/Ktype) and the
            // other three use the outbound side (ktypeid2/Ktype2).
            if (VchTypeHelper.CheckExists(vchType,
                    new[]
                        { VchType.psdsInDirect2, VchType.drawInDirect, VchType.drawInDw, VchType.drawInDirect2 }))
            {
                //仓位下拉框显示且款号、色码对照、调换色允许多仓位，且表体VchiceGoods里的仓位不为空时
                var thisKtypeid = (CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty))) ? Convert.ToString(ktypeBox.Value) : rowData.GetValue<string>("ktypeid", string.Empty);
                var thisKtypeid2 = (CustomString.Empty(rowData.GetValue<string>("ktypeid2", string.Empty))) ? Convert.ToString(ktypeBox2.Value) : rowData.GetValue<string>("ktypeid2", string.Empty);

                // With multi-warehouse allowed the row-preferring values are used; otherwise the
                // header selectors are used directly.
                if (ClientBillUtils.CheckMutiKtype(billTypeCBox.IsVisible ? billTypeCBox.SelectedIndex : 0,
                     vchType, 0))
                {
                    ktypeid = vchType == VchType.drawInDw ? thisKtypeid : thisKtypeid2;

                }
                else
                {
                    ktypeid = vchType == VchType.drawInDw ? Convert.ToString(ktypeBox.Value) : Convert.ToString(ktypeBox2.Value);
                }
            }

            return ktypeid;
        }

        /// <summary>
        /// 获取店铺代码
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        public static string GetSNSLtypeid(VchType vchType, DataGrid grid, IHashObject rowData)
        {
            // For these four bill types the row's sltypeid2 is returned, and every other type uses
            // sltypeid; a missing key gives an empty string.
            var sltypeid = string.Empty;

            //零调单 or 仓位和店铺是反的
            if (
                 vchType == VchType.psdsInDirect2
                 ||
                vchType == VchType.drawInDirect
                 ||
                 vchType == VchType.chkDiffInDirect
                 ||
                 vchType == VchType.drawInDirect2
                )
            {
                sltypeid = rowData.GetValue<string>("sltypeid2", string.Empty);
            }
            else
            {
                sltypeid = rowData.GetValue<string>("sltypeid", string.Empty);
            }
            return sltypeid;
        }

        /// <summary>
        /// 获取采购仓位值
        /// </summary>
        /// <param name="vchType">单据类型</param>
        /// <param name="grid">当前表</param>
        /// <param name="rowData">行数据</param>
        /// <returns></returns>
        public static string GetPGKtypeid(VchType vchType, DataGrid grid, IHashObject rowData)
        {
            // The structure follows GetSNKtypeid, but with different rules: the row warehouse
            // counts only when the row's ismultktype flag is true.
            var form = grid.Form;
            if (!(form is GoodsBasePageForm))
            {
                return string.Empty;
            }
            var ktypeid = "";
            var billTypeCBox = form.FindControl<GraspDropDownEdit>("BillType");
            var ktypeBox = form.FindControl<GraspXWSelectorEdit>("Ktype");
            var ktypeBox2 = form.FindControl<GraspXWSelectorEdit>("Ktype2");
            // ismultktype is read from the row rather than from the BillType drop-down.
            var ismultktype = rowData.GetValue<bool>("ismultktype", false);


            //双GRID---一个为表头信息,一个为表体信息
            if (VchTypeHelper.BillDoubleGrid(vchType))
            {
                // For double-grid bills a warehouse is returned only for these type and grid
                // pairs, and only when the product's cost model is 0; all other cases give an
                // empty string.
                if (
                    (vchType == VchType.pruOrder && grid.Name == "Grid")
                    ||
                    (vchType == VchType.ations && grid.Name == "Grid2")
                    ||
                     (vchType == VchType.pruInDirect && grid.Name == "Grid")
                   )
                {
                    //如果是零售价核算,则把仓位传为空值
                    if ((int)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)) == 0)
                    {
                        // Uses the row warehouse when the row allows multiple warehouses and has
                        // one set; otherwise ations reads Ktype2 and the other two types read
                        // Ktype.
                        if (ismultktype && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)))
                            ktypeid = rowData.GetValue<string>("ktypeid", string.Empty);
                        else
                        {

                            // 兼容 款号：Grid采购仓位 ; 色码：Grid2采购仓位  取值
                            ktypeid = vchType == VchType.ations ? FormatData.ObjToString(ktypeBox2.Value) : FormatData.ObjToString(ktypeBox.Value);
                        }
                    }

                }
                return ktypeid;
            }
            //查询
            if (VchTypeHelper.OrderVchtypes(vchType))
            {
                //提取款号/色码下的仓位下拉框值
                ktypeid = FormatData.ObjToString(ktypeBox.Value);
                return ktypeid;
            }
            if (VchTypeHelper.RationVchtype(vchType))
            {
                // chkDiffInDirect is handled inside the ration branch, so it takes Ktype2 only
                // when it is not also an order type.
                if (vchType == VchType.chkDiffInDirect)
                {
                    //提取款号/色码下的仓位下拉框值
                    ktypeid = FormatData.ObjToString(ktypeBox2.Value);
                    return ktypeid;
                }
                ktypeid = ismultktype && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)) ? rowData.GetValue<string>("ktypeid", string.Empty) : FormatData.ObjToString(ktypeBox.Value);
                return ktypeid;
            }
            // Draw and psds transfers use the outbound side, the row's ktypeid2 or else Ktype2.
            if ((vchType == VchType.drawInDirect || vchType == VchType.psdsInDirect2))
            {
                ktypeid = (ismultktype && !CustomString.Empty(rowData.GetValue<string>("ktypeid2", string.Empty))) ? rowData.GetValue<string>("ktypeid2", string.Empty) : FormatData.ObjToString(ktypeBox2.Value);
                return ktypeid;
            }

            // 采购销售--取库存仓位
            if (VchTypeHelper.BillBuys(vchType))
            {
                return ktypeid;
            }
            //常规单据
            ktypeid = ismultktype && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)) ? rowData.GetValue<string>("ktypeid", string.Empty) : FormatData.ObjToString(ktypeBox.Value);
            return ktypeid;
        }

        /// <summary>
        ///  获取SN明细填充的CMode值
        /// </summary>
        /// <param name="vchtype">单据类型</param>
        /// <param name="gridName">grid名称</param>
        /// <param name="CMode">明细界面cmode值</param>
        /// <returns></returns>
        public static string GetCModeByVchtype(VchType vchtype, string gridName = "Grid", string CMode = "")
        {
            // A non-empty CMode from the page is returned unchanged, and the rules below run only
            // when it is empty.
            if (!string.IsNullOrEmpty(CMode))
            {
                return CMode;
            }

            // The rules are applied in sequence and later ones overwrite earlier ones; for
            // example, chkInDirect ends as "F" whatever the earlier checks set.
            var mode = "I";
            //调出直接弹出SN码窗口
            if (
                 VchTypeHelper.SelectJobVchtypes(vchtype)
                 || vchtype == VchType.psdsOrder
                 || vchtype == VchType.ScanStoreIn
                )
            {
                mode = "S";
            }

            //在大数录入界面输入完MXM，出现SN录入
            if (VchTypeHelper.MxmMangeVchtypes(vchtype))
            {
                mode = "S";
                if (VchTypeHelper.CheckExists(vchtype,
                    new[]
                    { VchType.pruOrder, VchType.pruInDirect })
                    && gridName != "Grid")
                {
                    mode = "I";
                }
                else if (vchtype == VchType.ations
                    && gridName != "Grid2")
                {
                    mode = "I";
                }
                else if (gridName == "Grid" && !VchTypeHelper.BillDoubleGrid(vchtype) && !VchTypeHelper.SelectJobVchtypes(vchtype))
                {
                    mode = "I";
                }
                else
                {
                    mode = "S";
                }

            }

            if (vchtype == VchType.chkInDirect)
            {
                mode = "F";
            }

            return mode;
        }

        /// <summary>
        /// SN编辑处理.
        /// </summary>
        /// <param name="Agrid">当前GRID</param>
        /// <param name="Arow">行号</param>
        /// <param name="state">状态</param>
        /// <param name="cMode">录入方式</param>
        /// <param name="ABCurrState">单据状态</param>
        /// <param name="AVchcode">单据号</param>
        /// <param name="AVchtype">单据类型</param>
        /// <param name="ADlyOrder">录入顺序编号</param>
        /// <param name="Aktypeid">仓位</param>
        /// <param name="ABillType">仓位编辑方式</param>
        /// <param name="costprice">成本价格</param>
        /// <param name="blockNo">批号</param>
        /// <param name="prodate">生产日期</param>
        /// <param name="usefulenddate">失效日期</param>
        /// <param name="calssName">类名</param>
        /// <param name="methodName">方法名</param>
        /// <returns></returns>
        public static bool DealBillSnData(DataGrid Agrid, int Arow, string state,
            string cMode, BillCurrentState ABCurrState, int AVchcode, int AVchtype,
            int ADlyOrder, string Aktypeid, int ABillType, decimal costprice, string blockNo,
            string prodate, string usefulenddate, string calssName = "", string methodName = "")
        {
            // Returns false without opening anything unless TraDevVersion is 3 and the row has a
            // product id; true means the popup was opened, not that Ok was pressed.
            bool res = false;
            //sn码
            if (SysData.TraDevVersion != 3)
            {
                return res;
            }
            // The row is fetched by the index passed in, and the same index is used for the
            // write-back.
            var rowData = Agrid.FindRowData(Arow);
            if (string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid", string.Empty)))
            {
                return res;
            }
            res = true;
            //sn码
            IHashObject param = new HashObject();
            param.Add("Ptypeid", rowData.GetValue<string>("ptypeid", string.Empty));
            // Stopped and executing bills both open the editor in view mode "V"; every other state
            // opens it in edit mode "E".
            if (ABCurrState == BillCurrentState.Stop ||
                ABCurrState == BillCurrentState.Execute)
            {
                param.Add("View", "V");
            }
            else
            {
                param.Add("View", "E");
            }
            param.Add("state", state);
            param.Add("Vchcode", AVchcode);
            param.Add("dlyorder", ADlyOrder);
            param.Add("Vchtype", AVchtype);
            param.Add("Ktypeid", Aktypeid);
            param.Add("sndetails", rowData.GetValue<IList>("sndetails", null));

            // Only "I" is passed through as is; any other cMode value, including an empty one, is
            // sent as "S" together with type, cost, batch and date fields.
            if (cMode == "I")
            {
                param.Add("CMode", "I");
            }
            else
            {//订货单收货全退时。需要用S，因没发货，退的时候无法转入. 
                param.Add("CMode", "S");
                //电子码单，JHD单据库存表 nType域类型为 采购入库 期初入库 采购退出 期初退出
                if (AVchtype == 100 ||
                    AVchtype == 101)
                {
                    param.Add("Type", "2");
                }
                else
                {
                    param.Add("Type", "1");
                }
                param.Add("Costprice", costprice);
                param.Add("blockNo", blockNo);
                param.Add("prodate", prodate);
                param.Add("usefulenddate", usefulenddate);
            }

            //打开SN编辑
            GetSnEditAction action = new GetSnEditAction();
            param.CopyTo(action.PageParams);

            action.ExecuteModal();
            //新窗口为模式窗口时,只能在这里添加事件(父窗口)
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // For serial-managed rows whose type is not converted to non-serial, qty becomes
                // the returned serial count.
                if (rowData.GetValue<int>("snmancode", 0) == 1 &&
                             !(VchTypeHelper.SntoNosn((VchType)AVchtype)))
                {
                    rowData["qty"] = action.ReturnQty; //qty;

                    //序列号回写数量不能大于录入数量
                    if (FormatData.FormatQty(Math.Abs(rowData.GetValue<decimal>("qty", 0))) > FormatData.FormatQty(action.ReturnQty))
                        return;
                }

                // Serial details are stored for every row that reaches this point, whether or not
                // it is serial-managed.
                rowData["sndetails"] = action.ReturnData;

                //组合商品表头数量=组合商品内部数量.
                if (ABillType == 0)
                {
                    string famcode = rowData.GetValue<string>("ptypeid", string.Empty);
                    int mixcode = rowData.GetValue<int>("ucode", 0);
                    ClientBillUtils.SetMixQty(rowData, famcode, action.ReturnQty, mixcode, 1);
                }

                // The row is written back by the original row index, with true as the third
                // argument.
                Agrid.ModifyRowData(Arow, rowData, true);
            };

            // res was set to true before the popup opened, so Cancel still returns true.
            return res;
        }

        /// <summary>
        /// 条码录入时是否弹出款色明细窗口
        /// </summary>
        public static bool PGShowMxmByBarCode(VchType vchType, string gridName, IHashObject rowData, string pgCMode = "")
        {

            //双GRID类型的
            if (VchTypeHelper.NoDetailVchtypes(vchType))
            {
                return false;
            }

            //色码录入
            var pgmancode = rowData.GetValue<int>("pgmancode", 0);
            //大数据时GRID编辑方式
            var PgCMode = GetPgCMode(vchType, gridName, pgCMode);

            //大货--录入/查询的时候初始化，栏位不需要编辑。
            if (pgmancode == 2 && PgCMode == "I")
            {
                return false;
            }

            //大货--在查询界面双击数量需要把明细弹出
            if (pgmancode == 2 && PgCMode == "S")
            {
                //判断双击的GRID，特殊--返回
                return true;
            }

            //散货--普通双击录入/查询不需要把款色明细弹出来选择
            if (pgmancode == 1 && (vchType == VchType.kwInDirect) && gridName == "Grid")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 禁用采购换货大数量弹HOLDER窗口
        /// </summary>
        /// <param name="gridName"></param>
        /// <param name="vchtype"></param>
        /// <param name="pgmancode"></param>
        /// <returns></returns>
        public static bool IsCanUseUnitForCloth(string gridName, VchType vchtype, int pgmancode)
        {
            // Stays true unless TraDevVersion is 2 and IspgManCode accepts the pgmancode, so other
            // versions always allow the unit.
            var res = true;

            //禁用的档口GRID
            var holdergridNames = new[] { VchType.pruInCsg, VchType.pruInYyg, VchType.pruIn, VchType.pruExchange };
            // 禁用金额已付/未付/记账 两个表头的
            var accountgridNames = new[] { VchType.kwInDirect };

            // Inside this branch the checks run in order and each can overwrite res; for example,
            // kwInDirect on "Grid" ends true even if an earlier check set it false.
            if (SysData.TraDevVersion == 2 && ClientBillUtils.IspgManCode(pgmancode, 0))
            {
                res = false;
                // 存在的单据表头不取消大货录入。
                if (VchTypeHelper.NoDetailVchtypes(vchtype))
                {
                    // Form types that have no detail rows re-enable the unit, unless a later check
                    // applies.
                    res = true;
                }
                //当前单据类型为采购换货
                if (VchTypeHelper.CheckExists(vchtype, holdergridNames))
                {
                    // The purchase types in the first array force false.
                    res = false;
                }

                if (gridName == "Grid" && VchTypeHelper.CheckExists(vchtype, accountgridNames))
                {
                    res = true;
                }

            }
            return res;
        }

        /// <summary>
        /// 实时更新当前首页
        /// </summary>
        public static void RefreshHomePage()
        {
            // Scans every open MDI form; if several are NavigatePage instances, the last one found
            // is refreshed, and nothing happens when there are none.
            var forms = PageManager.MDIForms;
            Form naviform = null;
            foreach (var t in forms)
            {
                if (t is NavigatePage)
                {
                    naviform = t;
                }
            }
            if (naviform != null)
            {
                (naviform as NavigatePage).RefreshHomePageData();
            }
        }


    }
}
