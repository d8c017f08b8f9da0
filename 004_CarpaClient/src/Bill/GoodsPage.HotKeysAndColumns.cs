/*
 * Handles several keyboard shortcuts on a goods bill page and builds the grid columns that the
 * page's bill grids use. HotKeyRunner checks the voucher type, the bill state, the selected grid
 * name and, for F9, the selected row's data. It then either returns early or hands the work to a
 * GoodsPageAction method. BillColumns holds the page it was built for and returns configured
 * Column objects for base-info, selector, date, text and quantity fields. Most builders also
 * subscribe BillColumns handlers to the column's change, double-click, display-text or selector
 * events, so edits in those cells flow back into this class.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {
        internal partial class HotKeyRunner
        {
            /// <summary>
            /// Ctrl+U makes no checks of its own: sender and arguments pass unchanged to
            /// DoChangeUnit.
            /// </summary>
            public void DoKeyCtrlU(object sender, EventArgs e)
            {
                GoodsPageAction.DoChangeUnit(sender, e);
            }

            /// <summary>
            /// Insert adds an empty row at the selected position of the currently selected grid,
            /// but only after four guards have let it through in turn.
            /// </summary>
            public void DoKeyIns(object sender, EventArgs e)
            {
                // Voucher types for which Insert is refused outright; the membership test below
                // ends the handler before any bill-state check runs.
                VchType[] defvchtypes = new VchType[] { VchType.ScGoodsParts_PurchIn, VchType.ScGoodsParts_PurchOut, VchType.ScGoods_Upkeep, VchType.ScCashIncomePayoutBill_OtherIn };
                if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, defvchtypes))
                {
                    return;
                }
                // A bill opened for approval, or a model flagged as retail, gets no new rows.
                if (GoodsPageAction.GoodsBillState.BillOpenState == BillOpenState.Open_Approve || GoodsPageAction.VchModel.IsRetail)
                {
                    return;
                }
                // Equals here is a case-sensitive instance call, so a null SelectGridName would
                // throw rather than fall through; only Grid2 on a GoodsOut voucher is blocked, and
                // the main grid on that voucher may still insert.
                if (GoodsPageAction.GoodsBillState.SelectGridName.Equals("Grid2") && GoodsPageAction.VchModel.VchType == VchType.ScGoodsParts_GoodsOut)            //连锁生产领料时，从grid2插入行
                {
                    return;
                }
                // A read-only bill is left untouched, even when every earlier check has passed.
                if (GoodsPageAction.GoodsBillState.BillReadOnlyFlag)
                {
                    return;
                }
                // Focus goes to Quit first, and the insertion is queued with BeginInvoke. The row
                // is therefore added after the current key handling returns, not inside it.
                GoodsPageAction.Form.Quit.Focus();
                GoodsPageAction.Form.Dispatcher.BeginInvoke(() =>
                {
                    // The grid is looked up by name when the queued work runs. It uses whatever
                    // SelectGridName holds at that moment, which may differ from the value checked
                    // above.
                    GraspGrid Grid = GoodsPageAction.Form.FindControl<GraspGrid>(GoodsPageAction.GoodsBillState.SelectGridName);
                    int selectRowIndex = Grid.SelectedRowIndex;
                    // Inserting at the selected index pushes the current row down: with row 3
                    // selected, the new empty row takes index 3 and the old row moves to 4.
                    Grid.InsertRowData(selectRowIndex, new HashObject());
                    // Setting the index back to the old value leaves the selection on the new
                    // blank row (index 3 in the example), not on the row that moved down.
                    Grid.SelectedRowIndex = selectRowIndex;
                });
            }

            /// <summary>
            /// F9键值
            /// </summary>             
            public void DoKeyF9(object sender, EventArgs e)
            {
                // Upkeep vouchers ignore F9 completely, before any grid is examined.
                if (GoodsPageAction.VchModel.VchType == VchType.ScGoods_Upkeep)
                {
                    return;
                }

                // Same Grid2-on-GoodsOut exclusion as the Insert key, with the same case-sensitive
                // match on the grid name.
                if (GoodsPageAction.GoodsBillState.SelectGridName.Equals("Grid2") && GoodsPageAction.VchModel.VchType == VchType.ScGoodsParts_GoodsOut)
                {
                    return;
                }
                // The grid is found by the selected grid name. A negative SelectedRowIndex means
                // no row is selected, and F9 then does nothing.
                GraspGrid graspGrid = GoodsPageAction.Form.FindControl<GraspGrid>(GoodsPageAction.GoodsBillState.SelectGridName);
                if (graspGrid.SelectedRowIndex < 0)
                {
                    return;
                }
                // A null row is replaced by an empty HashObject. Both lookups below then fall back
                // to their supplied default of 0, fail the > 0 tests and reach the final
                // DoNutilUnit branch.
                IHashObject hoData = graspGrid.SelectedRowData ?? new HashObject();

                // This detail branch needs all three conditions: TraDevVersion equal to 2, a
                // positive pgmancode on the row, and a voucher type that NoDetailVchtypes does not
                // exclude. It passes the grid itself, not the key sender, to DoViewMxm. With
                // version 2 and a pgmancode of 0, control skips the serial-number branch and lands
                // in the final else.
                if (SysData.TraDevVersion == 2 && hoData.GetValue<int>("pgmancode", 0) > 0 && !VchTypeHelper.NoDetailVchtypes(GoodsPageAction.VchModel.VchType))      //显示商品明细    
                {
                    GoodsPageAction.DoViewMxm(graspGrid, e);
                }

                else if (SysData.TraDevVersion == 3 && hoData.GetValue<int>("snmancode", 0) > 0 && !VchTypeHelper.NoSNVchtypes(GoodsPageAction.VchModel.VchType))                     //显示序列号
                {
                    // For version 3 with a positive snmancode, the voucher type picks the action.
                    // The cast to FrameworkElement reads the grid's Name, so purchase-back-out
                    // rows in the main "Grid" take the unit path instead of the serial-number
                    // view.
                    if (GoodsPageAction.VchModel.VchType == VchType.ScGoodsParts_PurchBackOut && ((System.Windows.FrameworkElement)graspGrid).Name == "Grid")
                    {
                        //采购退出出流水号问题：销售出库单退出，如果没有单身明细，从卡库中选择是可以的，但是没有曾经进过系统的商品，点单头的单据引入，这样单据表头和单身是没有关联的，无法查询出有效的流水号。现在这样做与领导做过沟通，通过引出来的退出单商品可以不输入流水号，此等同于GSP退出商品，无论如何后续的退货单依然为未验退，然后到验退单中还要进行退出商品的验退。
                        GoodsPageAction.DoNutilUnit(sender, e);
                    }
                    else if (GoodsPageAction.VchModel.VchType == VchType.ScGoodsParts_SaleOut)
                    {
                        // Sale-out vouchers also take the unit path instead of the serial-number
                        // view, whichever grid is selected.
                        GoodsPageAction.DoNutilUnit(sender, e);
                    }
                    else if (GoodsPageAction.VchModel.VchType == VchType.ScGoods_Score || GoodsPageAction.VchModel.VchType == VchType.ScGoods_SaleRecordReport)
                    {
                        // Score and sale-record-report vouchers get no action at all from F9 when
                        // the row has a serial code.
                        return;
                    }
                    else if (VchTypeHelper.AskQuoteVchtypes(GoodsPageAction.VchModel.VchType))
                    {
                        // Voucher types that AskQuoteVchtypes accepts are also left without an F9
                        // action.
                        return;
                    }
                    else
                    {
                        // Every other version-3 voucher with a positive snmancode opens the
                        // serial-number view. This includes purchase-back-out rows in any grid not
                        // named "Grid".
                        GoodsPageAction.DoViewSn(sender, e);
                    }
                }
                else
                { 
                    // Reached when the version is neither 2 nor 3, when the relevant code on the
                    // row is 0 or missing, or when the helper excludes the voucher type from
                    // details or serial numbers.
                    GoodsPageAction.DoNutilUnit(sender, e);
                }
            }

            /// <summary>
            /// F2键
            /// </summary>           

            public void DoKeyF2(object sender, EventArgs e)
            {
                // Both sides are compared as ints against the retail-income-decree type and the
                // literal 45. Any other voucher type leaves F2 with no effect.
                if ((int)GoodsPageAction.Form.VchType.Value == (int)VchType.ScCashIncomePayoutBill_RetailIncomeDecree || (int)GoodsPageAction.Form.VchType.Value == 45)//零售支款单
                {
                    // Among those voucher types, a bill being added or edited, or a retail model,
                    // returns early. DoVipCard runs only for bills in some other current state.
                    if (GoodsPageAction.GoodsBillState.BillCurrentState == BillCurrentState.Add || GoodsPageAction.GoodsBillState.BillCurrentState == BillCurrentState.Edit || GoodsPageAction.VchModel.IsRetail)
                    {
                        return;
                    }
                    GoodsPageAction.DoVipCard(sender, e);
                }
            }

            /// <summary>
            /// F4 makes no checks of its own and passes straight to DoPtypeGift with the original
            /// sender and arguments.
            /// </summary>
            public void DoKeyF4(object sender, EventArgs e)
            {
                GoodsPageAction.DoPtypeGift(sender, e);
            }

        }

        public partial class BillColumns : IDisposable
        {
            const string defaltStr = "*@#$%8";

            /// <summary>
            /// The page whose handlers and settings the column event handlers work with. It is
            /// assigned only in the constructor below, so one BillColumns instance serves one page.
            /// </summary>
            GoodsPage<S> GoodsPageAction
            {
                get;
                set;
            }
            /// <summary>
            /// Takes the owning page; nothing else is initialised here, and columns are built only
            /// when the builder methods are called.
            /// </summary>
            public BillColumns(GoodsPage<S> action)
            {
                this.GoodsPageAction = action;
            }


            #region XW基本信息栏位产生器
            /// <summary>
            /// XWBaseInfoColumn 类型栏位输入类型为ptype 与商品相关的
            /// </summary>
            /// <param name="displayFields"></param>用逗号连接的显示栏位<param name="disableFields"></param>不显示栏位<param name="isReadOnly"></param>是否只读
            /// <returns></returns>
            public Column PtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "pusercode,pfullname,unit2", bool isReadOnly = true)
            {
                // Builds a base-info column bound to ptypeid. By default it is read-only, shows
                // the fields in displayFields, and excludes user code, full name and unit2 through
                // the default disable list. OnlyExpandVisible is set to true here, as in every
                // base-info builder below.
                return new XWBaseInfoColumn
                {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayFields = displayFields,
                    DisableFields = disableFields,
                    IsReadOnly = isReadOnly,
                    OnlyExpandVisible = true
                };
            }
            /// <summary>
            /// XWBaseInfoColumn 类型栏位输入类型为ktype 与仓库相关的
            /// </summary>
            /// <param name="displayFields"></param>用逗号连接的显示栏位<param name="disableFields"></param>不显示栏位<param name="isReadOnly"></param>是否只读
            /// <returns></returns>
            public Column KtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "kusercode,kfullname,unit2", bool isReadOnly = true)
            {
                // Same shape as the goods column but bound to ktypeid. Its default disable list
                // drops the warehouse code, warehouse name and unit2.
                return new XWBaseInfoColumn
                {
                    TypeName = "ktype",
                    DataField = "ktypeid",
                    DisplayFields = displayFields,
                    DisableFields = disableFields,
                    IsReadOnly = isReadOnly,
                    OnlyExpandVisible = true
                };
            }
            /// <summary>
            /// XWBaseInfoColumn 类型栏位输入类型为atype 与会计科目相关的
            /// </summary>
            /// <param name="displayFields"></param>用逗号连接的显示栏位<param name="disableFields"></param>不显示栏位<param name="isReadOnly"></param>是否只读
            /// <returns></returns>
            public Column AtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "ausercode,afullname", bool isReadOnly = true)
            {
                // Accounting-subject variant bound to atypeid. Its default disable list holds only
                // the code and full name, so no unit2 entry is excluded.
                return new XWBaseInfoColumn
                {
                    TypeName = "atype",
                    DataField = "atypeid",
                    DisplayFields = displayFields,
                    DisableFields = disableFields,
                    IsReadOnly = isReadOnly,
                    OnlyExpandVisible = true
                };
            }
            /// <summary>
            /// XWBaseInfoColumn 类型栏位输入类型为kwtype 与口味相关的
            /// </summary>
            /// <param name="displayFields"></param>用逗号连接的显示栏位<param name="disableFields"></param>不显示栏位<param name="isReadOnly"></param>是否只读
            /// <returns></returns>
            public Column KwtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "kwusercode,kwfullname", bool isReadOnly = true)
            {
                // Bound to kwtypeid with type kwtype; code and full name are disabled by default,
                // and the column stays read-only unless the caller passes false.
                return new XWBaseInfoColumn
                {
                    TypeName = "kwtype",
                    DataField = "kwtypeid",
                    DisplayFields = displayFields,
                    DisableFields = disableFields,
                    IsReadOnly = isReadOnly,
                    OnlyExpandVisible = true
                };

            }


            /// <summary>
            /// XWBaseInfoColumn 类型栏位输入类型为sltype 与货位相关的
            /// </summary>
            /// <param name="displayFields"></param>用逗号连接的显示栏位<param name="disableFields"></param>不显示栏位<param name="isReadOnly"></param>是否只读
            /// <returns></returns>
            public Column SltypeXWBaseInfoColumn(string displayFields = "", string disableFields = "slusercode,slfullname", bool isReadOnly = true)
            {
                // Storage-location variant bound to sltypeid. Apart from the type name, data field
                // and default disable list, it is configured exactly like the other base-info
                // builders.
                return new XWBaseInfoColumn
                {
                    TypeName = "sltype",
                    DataField = "sltypeid",
                    DisplayFields = displayFields,
                    DisableFields = disableFields,
                    IsReadOnly = isReadOnly,
                    OnlyExpandVisible = true
                };
            }


            #endregion


            #region XWSelectorColumn选择栏位产生器
            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为ptype 与商品相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectBtypeColumnUserCode(string caption = "对方商品编号")
            {
                // A ptype selector bound to bcode rather than a ptype field. It starts hidden in
                // both the grid and the design view, and users cannot hide it, because AllowHide
                // is false. Edits are routed to BCodeColumnChange.
                Column btypeColumn = new GraspXWSelectorColumn
                {
                    TypeName = "ptype",
                    ModeName = "",
                    Caption = caption,
                    DataField = "bcode",
                    Width = 120,
                    DesignVisible = false,
                    IsReadOnly = false,
                    AllowHide = false,
                    IsVisible = false,
                };

                btypeColumn.Change += new EventHandler<ColumnChangeEventArgs>(BCodeColumnChange);
                return btypeColumn;
            }

            public Column SelectPtypeColumnName(string caption = "商品全名", string dataField = "pfullname")
            {
                Column m_Column;
                // Goods full-name selector whose display field follows the data field passed in.
                // IsTabStop false makes Tab skip it, so keyboard entry normally goes through the
                // code column.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "ptype",
                    ColumnName = "pfullname",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    DisplayField = dataField,
                    IsTabStop = false
                };
                return m_Column;
            }
            public Column SelectPtypeColumnUserCode(string caption = "商品编号", bool allowHide = false, string dataField = "pusercode")
            {
                Column m_Column;
                // Goods code selector, which stays a tab stop. Only this builder lets callers
                // decide, through allowHide, whether users may hide the column.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "ptype",
                    ColumnName = "pusercode",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    DisplayField = dataField,
                    AllowHide = allowHide
                };
                return m_Column;
            }

            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为ktype 与仓库相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectKtypeColumnName(string caption = "仓库全名", string dataField = "kfullname")
            {
                Column m_Column;
                // Warehouse name selector that is not a tab stop. It gets three subscriptions:
                // value change, selector pick and Enter in the selector. The as-casts assume the
                // column is an XWSelectorColumn whose Selector is a GraspSelector; otherwise the
                // cast yields null and the subscription throws.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "ktype",
                    ColumnName = "kfullname",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    IsTabStop = false
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnKtypeColumnChange);
                (m_Column as XWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoKtypeSelectorSelected);
                (((m_Column as XWSelectorColumn).Selector) as GraspSelector).AfterEnterPress += new GraspSelector.AfterSelectorEnterPress(OnKtypeEnterPress);
                return m_Column;
            }

            public Column SelectKtypeColumnUserCode(string caption = "仓库编号", string dataField = "kusercode")
            {
                Column m_Column;
                // Warehouse code selector with the same three handlers as the name column. A
                // change made from either column therefore runs the same warehouse logic, and this
                // one remains a tab stop.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "ktype",
                    ColumnName = "kusercode",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnKtypeColumnChange);
                (m_Column as XWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoKtypeSelectorSelected);
                (((m_Column as XWSelectorColumn).Selector) as GraspSelector).AfterEnterPress += new GraspSelector.AfterSelectorEnterPress(OnKtypeEnterPress);
                return m_Column;
            }

            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为sltype 与货位相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectSLtypeColumnName(string caption = "货位全名", string dataField = "slfullname")
            {
                Column m_Column;
                // Storage-location name selector wired to the location change, selection and Enter
                // handlers, with the same as-cast requirements as the warehouse columns.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "sltype",
                    ColumnName = "slfullname",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnSltypeColumnChange);
                (m_Column as XWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoSltypeSelectorSelected);
                (((m_Column as XWSelectorColumn).Selector) as GraspSelector).AfterEnterPress += new GraspSelector.AfterSelectorEnterPress(OnSltypeEnterPress);
                return m_Column;
            }
            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为sltype 与货位相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectSLtypeColumnUserCode(string caption = "货位编号", string dataField = "slusercode", bool defVisible = false)
            {
                Column m_Column;
                // Location code selector that is not a tab stop. Visibility is set after
                // construction, depending on defVisible.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "sltype",
                    ColumnName = "slusercode",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    IsTabStop = false
                };
                // With the default defVisible of false, the column is hidden in the grid but shown
                // in the design view. SaveInitConfig is set, and the handlers below are attached
                // either way.
                if (!defVisible)
                {
                    m_Column.IsVisible = false;
                    m_Column.DesignVisible = true;
                    m_Column.SaveInitConfig = true;
                }
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnSltypeColumnChange);
                (m_Column as XWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoSltypeSelectorSelected);
                (((m_Column as XWSelectorColumn).Selector) as GraspSelector).AfterEnterPress += new GraspSelector.AfterSelectorEnterPress(OnSltypeEnterPress);
                return m_Column;
            }




            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为atype 与会计科目相关的
            /// </summary>
            /// <param name="caption"></param>  栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectAtypeColumnUserCode(string caption = "会计科目编号", int subjecttype = 15, string modeName = "", bool isVisible = true)
            {
                Column m_Column;
                // Accounting-subject code selector. The data and display fields are always
                // ausercode whatever the caller passes; subjecttype, which defaults to 15,
                // modeName and visibility are passed straight through.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "atype",
                    ColumnName = "ausercode",
                    Subjecttype = subjecttype,
                    ModeName = modeName,
                    IsVisible = isVisible,
                    Caption = caption,
                    DataField = "ausercode",
                    Width = 120,
                    DisplayField = "ausercode"
                };
                return m_Column;
            }
            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为atype 与会计科目相关的
            /// </summary>
            /// <param name="caption"></param>  栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectAtypeColumnName(string caption = "会计科目名称", int subjecttype = 15, string modeName = "")
            {
                Column m_Column;
                // Accounting-subject name selector fixed to afullname. It uses the same
                // subjecttype default of 15, attaches no event handlers, and stays visible.
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "atype",
                    ColumnName = "afullname",
                    Subjecttype = subjecttype,
                    ModeName = modeName,
                    Caption = caption,
                    DataField = "afullname",
                    Width = 120,
                    DisplayField = "afullname"
                };
                return m_Column;
            }

            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为kwtype 与口味相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectKwtypeColumnName(string caption = "口味全名", string dataField = "kwfullname")
            {
                // The caption parameter is overwritten. The header always comes from
                // SysData.KwTypeName with a fixed full-name suffix, whatever caption the caller
                // supplies.
                caption = SysData.KwTypeName + "全名";
                Column m_Column;
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ColumnName = "kwfullname",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    DisplayField = dataField,
                    IsTabStop = false
                };
                // Only a change handler is attached for kwtype columns, with no selector-selected
                // or Enter-press hooks like the warehouse and location columns have.
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnKwTypeColumnChange);
                return m_Column;
            }
            /// <summary>
            /// XWSelectorColumn 类型栏位输入类型为kwtype 与口味相关的
            /// </summary>
            /// <param name="caption"></param> 栏位标题<param name="dataField"></param>关联数据源关键字栏位
            /// <returns></returns>
            public Column SelectKwtypeColumnUserCode(string caption = "口味编号", string dataField = "kwusercode")
            {
                // As with the name column, the caption is rebuilt from SysData.KwTypeName plus a
                // fixed code suffix, so the caption argument has no effect.
                caption = SysData.KwTypeName + "编号";
                Column m_Column;
                m_Column = new GraspXWSelectorColumn
                {
                    TypeName = "kwtype",
                    ColumnName = "kwusercode",
                    ModeName = "",
                    Caption = caption,
                    DataField = dataField,
                    Width = 120,
                    DisplayField = dataField
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(OnKwTypeColumnChange);
                return m_Column;
            }
            #endregion


            #region TextColumn文本栏位产生器

            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillUNameColumn(string caption = "单位", string datafield = "uname",
                bool isVisible = true, bool isReadOnly = true)
            {
                TextColumn m_Column;
                // Unit text column limited to 100 characters and read-only by default.
                // Double-clicking a cell runs DoUnitDoubleClick, which gives a way into the unit
                // even when typing is blocked.
                m_Column = new TextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
                m_Column.DoubleClick += new EventHandler(DoUnitDoubleClick);
                return m_Column;
            }

            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillProdateColumn(string caption = "生产日期", string datafield = "prodate",
                bool isVisible = true, bool isReadOnly = true)
            {
                // Production-date column that accepts dates from 1900-01-01 to 2500-12-31. It
                // shares the batch column's double-click handler, and its edits go through
                // DoDateChange like the other date columns.
                Column m_Column = new DateColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    MaxValue = Convert.ToDateTime("2500-12-31"),
                    MinValue = Convert.ToDateTime("1900-01-01")
                };
                m_Column.DoubleClick += new EventHandler(DoubleClickBlocknoColumn);
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);

                return m_Column;

            }
            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillJHColumn(string caption = "交货日期", string datafield = "jhdate",
                bool isVisible = true, bool isReadOnly = false)
            {
                // Delivery date, editable by default. It has the same range and DoDateChange
                // handler but no double-click handler.
                Column m_Column = new DateColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    MaxValue = Convert.ToDateTime("2500-12-31"),
                    MinValue = Convert.ToDateTime("1900-01-01"),
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);
                return m_Column;
            }
            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillProdateColumnVis(bool isVisible = false, bool isReadOnly = true)
            {
                // The isReadOnly argument is not forwarded: the column is always read-only, and
                // only its visibility, hidden by default, can be chosen.
                return BillProdateColumn("生产日期", "prodate", isVisible, true);
            }


            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillUsefulEndDateColumn(string caption = "有效期至", string datafield = "usefulenddate",
                bool isVisible = true, bool isReadOnly = true)
            {
                // Expiry column built on GraspMouthDateColumn, with the same 1900–2500 range and
                // DoDateChange handler as the other date columns but no double-click hook.
                Column m_Column = new GraspMouthDateColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    MaxValue = Convert.ToDateTime("2500-12-31"),
                    MinValue = Convert.ToDateTime("1900-01-01")
                };
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);
                return m_Column;

            }

            /// <summary>
            /// 判断是否可用 是否为只读
            /// </summary>
            /// <param name="isVisible"></param>隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillUsefulEndDateColumnVis(bool isVisible = false, bool isReadOnly = true)
            {
                // Always read-only, as with the production-date shortcut; only the visibility,
                // hidden by default, follows the argument.
                return BillUsefulEndDateColumn("有效期至", "usefulenddate", isVisible, true);
            }

            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillBlocknoColumn(string caption = "批号", string datafield = "blockno",
                bool isVisible = true, bool isReadOnly = true)
            {
                // Batch-number text column with no length limit set. Double-click uses the same
                // handler as the production date, and edits go to BlockNoChange.
                Column m_Column = new TextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,

                };
                m_Column.DoubleClick += new EventHandler(DoubleClickBlocknoColumn);
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(BlockNoChange);
                return m_Column;

            }
            /// <summary>
            /// 判断是否可用 是否为只读
            /// </summary>
            /// <param name="isVisible"></param>隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillBlocknoColumnVis(bool isVisible = false, bool isReadOnly = true)
            {
                // Forces read-only regardless of isReadOnly, and is hidden unless isVisible is
                // true.
                return BillBlocknoColumn("批号", "blockno", isVisible, true);
            }



            /// <summary>
            /// BillColumns
            /// </summary>
            /// <param name="isVisible"></param>false为隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillMixQTYColumn(string caption = "辅助数量", string datafield = "mixqty",
                bool isVisible = true, bool isReadOnly = true)
            {
                TextColumn m_Column;
                // Auxiliary-quantity text column with sorting off. It attaches no handlers, so
                // edits trigger no follow-up logic here.
                m_Column = new TextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    AllowSort = false
                };
                return m_Column;
            }

            /// <summary>
            /// BillColumns
            /// 判断是否可用 是否为只读
            /// </summary>
            /// <param name="isVisible"></param>隐藏，true为显示
            /// <param name="isReadOnly"></param>false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillMixQTYColumnVis(bool isVisible = false, bool isReadOnly = true)
            {
                // Always read-only and hidden by default, like the other Vis shortcuts in this
                // region.
                return BillMixQTYColumn("辅助数量", "mixqty", isVisible, true);
            }



            #endregion   TextColumn文本栏位产生器
            #region  DecimalColumn 数值栏位产生器
            /// <summary>
            /// 表体数量输入栏统一管理（基本数量）
            /// </summary>
            /// <param name="caption"></param>栏位标题
            /// <param name="datafield"></param>数据字段
            /// <param name="vis"></param>是否可见：false为隐藏，true为显示
            /// <param name="read"></param>是否只读：false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillBaseQTYColumn(string caption = "基本数量", string datafield = "baseqty",
                bool isVisible = true, bool isReadOnly = true)
            {
                GraspExpressionTextColumn m_Column;
                m_Column = new GraspExpressionTextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible,
                    AllowSort = false,
                    SummaryKind = ColumnSummaryKind.Total,
#pragma warning disable 612,618
                    TextAlign = System.Windows.HorizontalAlignment.Left,
#pragma warning restore 612,618
                    DecimalScale = DitDefInfo.DitQty
                };
                // Display text and changes share handlers with the secqty1 column, so both
                // quantity columns are formatted and updated through the same code.
                m_Column.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(ColumnSecQtyGetDispalyText);
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(SecColumnChange);
                return m_Column;
            }


            public Column BillBaseQTYColumnVis(bool isVisible = false, bool isReadOnly = true)//数值栏位数量,判断是否可用 是否为只读
            {
                // Passes true for read-only whatever isReadOnly holds, and is hidden by default.
                return BillBaseQTYColumn("基本数量", "baseqty", isVisible, true);
            }


            //数值栏位数量
            /// <summary>
            /// GoodsPage
            /// </summary>
            /// <param name="caption"></param>栏位标题
            /// <param name="datafield"></param>数据字段
            /// <param name="vis"></param>是否可见：false为隐藏，true为显示
            /// <param name="read"></param>是否只读：false为只可编辑，true为不可编辑
            /// <returns></returns>
            public Column BillSecQTY1Column(string caption = "辅助数量1", string datafield = "secqty1",
                bool isVisible = true, bool isReadOnly = false)
            {
                GraspExpressionTextColumn m_Column;
                // Editable by default and limited to values between -1,000,000,000 and
                // 1,000,000,000. Like the base quantity, it is totalled and rounded to the DitQty
                // scale.
                m_Column = new GraspExpressionTextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    IsReadOnly = isReadOnly,
#pragma warning disable 612,618
                    TextAlign = System.Windows.HorizontalAlignment.Left,
#pragma warning restore 612,618
                    SummaryKind = ColumnSummaryKind.Total,
                    MaxValue = 1000000000M,
                    MinValue = -1000000000M,
                    DecimalScale = DitDefInfo.DitQty,
                    IsVisible = isVisible,
                    AllowSort = false
                };
                // When SysCon.SysSecQtyNotFocus is true, Tab skips this column, and the value can
                // then only be reached by clicking.
                m_Column.IsTabStop = !SysCon.SysSecQtyNotFocus;
                m_Column.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(ColumnSecQtyGetDispalyText);
                m_Column.Change += new EventHandler<ColumnChangeEventArgs>(SecColumnChange);
                return m_Column;
            }
            public Column BillSecQTY1ColumnVis(bool isVisible = false, bool isReadOnly = true)//数值栏位数量,判断是否可用 是否为只读
            {
                // Passes false for read-only, so this shortcut returns an editable column even
                // though its isReadOnly parameter defaults to true.
                return BillSecQTY1Column("辅助数量1", "secqty1", isVisible, false);
            }



            #endregion//数值栏位产生器end

        }
    }
}
