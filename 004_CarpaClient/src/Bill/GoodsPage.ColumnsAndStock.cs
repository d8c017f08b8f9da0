/*
 * Decides which optional grid columns a goods bill shows, builds and dispatches the grid's
 * right-click menu, and pushes a chosen goods item into the grid after a server stock check. The
 * column configuration comes either from ServerContext["VchColConfig"] or from the bill web
 * service. GetConfigColumnName fills configColumnName and then calls GetSpecialAddColumn to fill
 * specialAddColumn, and the IsDis* and Check* predicates only read those two shared sets, so they
 * reflect the configuration only after that call. RowDataToGrid enriches one item of a list, asks
 * the server about stock warnings, and either adds the row through LoopRowDataToGrid at once or
 * from a confirm dialog's callback. Declining a WarnDown dialog moves on to the next item by
 * calling RowDataToGrid again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Custom;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using BillState = CarpaServer.Common.Proxy.BillState;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using DSFDesignfmServiceProxy = CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : Carpa.Net.WebServiceProxy
    {
        /// <summary>
        /// 弹出窗口下获取特殊附加列
        /// </summary>
        /// <param name="vchType"></param>
        public void GetSpecialAddColumn(int? vchType = null, int? vchCode = null)
        {
            // Both branches below overwrite this value. A zero vchType or vchCode returns before
            // anything is added, while null means the setting comes from elsewhere.
            IHashObject vchColConfig = new HashObject();
            if (vchType.HasValue && vchType.Value == 0) return;
            if (vchCode.HasValue && vchCode.Value == 0) return;

            // With no voucher code, the configuration cached in ServerContext is used. Otherwise
            // it is fetched for the given type and code, so vchType must then have a value.
            if (vchCode == null)
            {
                vchColConfig = ServerContext["VchColConfig"] as HashObject;
            }
            else
            {
                BillWebServiceProxy service = GoodsBill.BillWebService;
                vchColConfig = service.GetVchColConfig(vchType.Value, vchCode.Value);
            }

            // A configuration without an "obj" entry contributes no special columns.
            if (!vchColConfig.ContainsKey("obj")) return;
            var obj = vchColConfig["obj"] as HashObject;

            // Each flag is read as an int that defaults to 0, and only the exact value 1 adds its
            // column names.
            int isdiscount = obj.GetValue<int>("@isdiscount", 0);
            if (isdiscount == 1)
            {
                specialAddColumn.Add("discount");
                specialAddColumn.Add("discountprice");
                specialAddColumn.Add("discounttotal");
            }

            int istax = obj.GetValue<int>("@istax", 0);
            if (istax == 1)
            {
                specialAddColumn.Add("taxrate");
                specialAddColumn.Add("taxtotal");
                specialAddColumn.Add("hantaxprice");
                specialAddColumn.Add("hantaxtotal");
            }

            // The multi-warehouse flag always adds the warehouse name and code columns. The
            // second-warehouse columns are added only for BHD or RKD vouchers, judged by vchType
            // when it is given and by the page's VchModel.VchType otherwise.
            int ismultktype = obj.GetValue<int>("@ismutiktype", 0);
            if (ismultktype == 1)
            {
                if (VchTypeHelper.CheckExists(vchType.HasValue ? (VchType)vchType.Value : VchModel.VchType, VchType.BHD, VchType.RKD))
                {
                    specialAddColumn.Add("ktypeid2usercode");
                    specialAddColumn.Add("ktypeid2name");
                }
                specialAddColumn.Add("kfullname");
                specialAddColumn.Add("kusercode");
            }
            int isfeetotal = obj.GetValue<int>("@isfeetotal", 0);
            if (isfeetotal == 1)
            {
                specialAddColumn.Add("feetotal");
            }
            int isjhdate = obj.GetValue<int>("@isjhdate", 0);
            if (isjhdate == 1)
            {
                specialAddColumn.Add("jhdate");
            }
        }

        #region 此单据是否可使用多仓库

        /// <summary>
        /// 验证单据是否满足：商品、往来、仓库属性启用[停用]，多仓库属性启用[停用]
        /// </summary>
        /// <returns></returns>
        public bool CheckMutiKtype()
        {
            // && binds tighter than ||, so this is true in two cases. The first is a regular bill
            // of a multi-stock voucher type whose configured columns include kusercode. The second
            // is kfullname having been added to specialAddColumn by the multi-warehouse flag.
            return
                (GoodsBill.BillType == BillType.Bill && VchTypeHelper.MutilStocksVchtypes(VchModel.VchType) &&
                 IsDisMutiKtype())
                ||
                 IsDisSpecialDataField("kfullname");
        }

        public bool CheckMutiSLtype()
        {
            // Same pattern for stock locations: either the voucher type supports locations and
            // slusercode is configured, or slfullname is among the special columns.
            return VchTypeHelper.StockLocationVchtypes(VchModel.VchType) && IsDisMutiSLtype() || IsDisSpecialDataField("slfullname");
        }
        public bool IsDisSpecialDataField(string dataField)
        {
            // Looks only at specialAddColumn, not at the configured column names.
            return specialAddColumn.Contains(dataField);
        }
        #endregion

        public override bool IsDisMutiKtype()
        {
            // Multi-warehouse counts as shown whenever the configured columns include the
            // warehouse code column.
            return configColumnName.Contains("kusercode");
        }
        public bool IsDisMutiSLtype()
        {
            return configColumnName.Contains("slusercode");
        }
        public bool GridAddMutiKtype()
        {
            bool result = CheckMutiKtype();
            // With a nonzero vchtype page parameter, the configured kusercode column alone is
            // enough, bypassing the bill-type and voucher-type tests in CheckMutiKtype.
            if (result == false && PageParams.GetValue<int>("vchtype", 0) != 0) result = IsDisMutiKtype();//当从质检转进来时【质检单表格无多仓库】但是生产入库表格有多仓库
            return result;
        }
        public bool GridAddMutiSLtype()
        {
            bool result = CheckMutiSLtype();
            // Same fallback as GridAddMutiKtype, using slusercode through IsDisMutiSLtype.
            if (result == false && PageParams.GetValue<int>("vchtype", 0) != 0) result = IsDisMutiSLtype();//当从质检转进来时【质检单表格无多仓库】但是生产入库表格有多仓库
            return result;
        }
        public override bool IsDisDiscount()
        {
            // These predicates treat a column as shown if either set contains it. Discount is
            // keyed on discounttotal and tax on taxrate, and VchColConGetFeild relies on both.
            return configColumnName.Contains("discounttotal") || specialAddColumn.Contains("discounttotal");
        }
        public bool IsDisJhDate()
        {
            return configColumnName.Contains("jhdate") || specialAddColumn.Contains("jhdate");
        }
        public bool IsDisFeeTotal()
        {
            return configColumnName.Contains("feetotal") || specialAddColumn.Contains("feetotal");
        }
        public override bool IsDisTax()
        {
            return configColumnName.Contains("taxrate") || specialAddColumn.Contains("taxrate");
        }
        public bool IsDisUNIT2()
        {
            return configColumnName.Contains("unit2") || specialAddColumn.Contains("unit2");
        }

        /// <summary>
        /// 判断是否包含某列
        /// </summary>
        /// <param name="columName"></param>
        /// <returns></returns>
        public bool IsContainsColumn(string columName)
        {
            // Unlike the IsDis* predicates, special columns from the popup configuration are not
            // considered here.
            return configColumnName.Contains(columName);
        }

        /// <summary>
        /// 弹出窗口下获取显示列 弹出窗口vchcode获取
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="vchCode"></param>
        /// <returns></returns>
        public void GetConfigColumnName(int? vchType = null, int? vchCode = null)
        {
            // Here a null vchType selects the context configuration, and the service call passes 0
            // as the code. The vchCode argument therefore matters only for the special columns
            // fetched at the end.
            IHashObject vchColConfig = new HashObject();
            if (vchType == null)
            {
                vchColConfig = ServerContext["VchColConfig"] as HashObject;
            }
            else
            {
                BillWebServiceProxy service = GoodsBill.BillWebService;
                vchColConfig = service.GetVchColConfig(vchType.Value, 0);
            }
            // The "datatable" entry is a list of column rows. Names are lowercased before storing,
            // which matches the lowercase names used by every lookup in this class.
            var dataTable = vchColConfig["datatable"] as IList;
            for (int i = 0; i < dataTable.Count; i++)
            {
                IHashObject column = dataTable[i] as HashObject;
                string itemName = column.GetValue<string>("colname", string.Empty).ToLower();
                // Regular bills skip rows with a nonzero vchmode. Other bill types skip the xw_dsf
                // columns, the names AddRightClickDcfColumn gives its extension columns.
                if (GoodsBill.BillType == BillType.Bill && column.GetValue<int>("vchmode", 0) != 0) continue;
                if (GoodsBill.BillType != BillType.Bill && itemName.Contains("xw_dsf")) continue;
                configColumnName.Add(itemName);
            }
            // Special columns are gathered after the configured ones, from the same type and code
            // arguments.
            GetSpecialAddColumn(vchType, vchCode);
        }

        /// <summary>
        /// 根据显示列配置转换字段名
        /// </summary>
        /// <param name="billname"></param>
        /// <returns></returns>
        public override string VchColConGetFeild(string billname)
        {
            // Maps a requested field to one the grid actually shows, falling back from
            // tax-inclusive to discounted to plain values. Example: for "HanTaxTotal" that is not
            // configured, with tax hidden and discount shown, the result is "discounttotal"; with
            // discount also hidden it is "total".
            string vchfield = string.Empty;
            billname = billname.ToLower();
            vchfield = billname;
            // Break and return bills get the lowercased name back with no mapping.
            if (GoodsBill.BillType == BillType.BreakBill || GoodsBill.BillType == BillType.Return)
            {
                return billname;
            }
            if (configColumnName.Contains(billname)) return vchfield;
            if (billname == "hantaxtotal")
            {
                // A shown tax column keeps the tax-inclusive field as it is.
                if (configColumnName.Contains(billname) || IsDisTax()) return vchfield;
                if (IsDisDiscount())
                {
                    vchfield = "discounttotal";
                }
                else
                {
                    vchfield = "total";
                }
            }
            // The blocks do not cascade, because billname itself never changes. So "hantaxtotal"
            // mapped to "discounttotal" above is not checked again here.
            if (billname == "discounttotal")
            {
                if (IsDisDiscount()) return vchfield;
                vchfield = "total";
            }
            if (billname == "hantaxprice")
            {
                if (configColumnName.Contains(billname) || IsDisTax()) return vchfield;
                if (IsDisDiscount())
                {
                    vchfield = "discountprice";
                }
                else
                {
                    vchfield = "price";
                }
            }
            // Example: "discountprice" with discount hidden becomes "price", and "hantaxprice"
            // with tax and discount hidden also ends as "price".
            if (billname == "discountprice")
            {
                if (IsDisDiscount()) return vchfield;
                vchfield = "price";
            }
            return vchfield;
        }

        /// <summary>
        /// 给grid加右键部门扩展列
        /// </summary>
        public void AddRightClickDcfColumn()
        {
            // All custom field definitions are indexed by columnname. A later definition with the
            // same name replaces an earlier one.
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            IList dcfList = service.GetDSFAllCustomFields();
            IDictionary<string, IHashObject> dcfHas = new Dictionary<string, IHashObject>();
            foreach (IHashObject item in dcfList)
            {
                dcfHas[item.GetValue<string>("columnname", "")] = item;
            }

            // Exactly ten columns, xw_dsf1 to xw_dsf10, are always created. The caption is the
            // field's showname when it is non-empty; otherwise it is "附加信息" followed by TNumText[i
            // - 1], so TNumText needs at least ten entries.
            for (int i = 1; i <= 10; i++)
            {
                var column = new Column();
                string colName = "xw_dsf" + i;
                if (dcfHas.ContainsKey(colName))
                {
                    string colName2 = dcfHas[colName].GetValue<string>("showname", "");
                    var name = colName2 == "" ? "附加信息" + CustomHelper.TNumText[i - 1] : colName2;
                    column = AddCustomColumn(BillColumn.TextColumn(name, colName, true));
                }
                else
                {
                    column = AddCustomColumn(BillColumn.TextColumn("附加信息" + CustomHelper.TNumText[i - 1], colName, true));
                }
                // The columns can be shown in design mode and save their initial configuration,
                // but start hidden until the user turns them on.
                column.DesignVisible = true;
                column.SaveInitConfig = true;
                column.IsVisible = false;
                Form.Grid.Columns.Add(column);
            }
        }

        #region 右键菜单
        /// <summary>
        /// 添加右键菜单项
        /// </summary>
        /// <param name="menus">右键菜单集合</param>
        /// <param name="isEnabled1">有选中行时可用(int)</param>
        /// <param name="isEnabled">BillOpenState 值时刻度用(int)</param>
        /// <param name="grid"></param>
        protected virtual void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
        }
        #endregion 右键菜单

        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            // The action is chosen purely by the item's text, so these strings must match exactly
            // the texts built in DoPopopMenuLoaded and in AddGridPopopMenu overrides. Any other
            // text does nothing.
            MenuItem item = sender as MenuItem;
            switch (item.Text)
            {
                case "选择单价":
                    BillColumn.DoPriceDoubleClick(sender, e);
                    break;

                case "序列号":
                    BillColumn.ShowSnWindow();
                    break;

                case "存为草稿":
                    Action.TargetPageAction.GoodsBill.BillDraft();
                    break;

                case "保存数据":
                // Both save and direct posting go through BillPass on the target page's bill.
                case "直接过账":
                    Action.TargetPageAction.GoodsBill.BillPass();
                    break;

                case "航天金穗接口":
                    SkyHhTax skyHhTax = new SkyHhTax();
                    skyHhTax.ConvertToTaxWin(VchModel, Form.Grid.SaveData());
                    break;

                case "赠品":
                    DoPtypeGift(sender, e);
                    break;

                case "商品信息":
                    DoPtypeDetail(sender, e);
                    break;

                case "商品分布":
                case "实物仓库分布":
                    // item.Tag holds the grid name set when the menu was built, so the
                    // distribution view knows which grid was clicked.
                    DoPtypeDistribution(item.Tag, e);
                    break;

                case "历史进价":
                    // History purchase prices need operator limit 403 with QuerySum; without it
                    // the click is ignored.
                    if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.QuerySum))
                        return;
                    GetHistoryPrice(sender, "B");
                    break;

                case "历史售价":
                    // The sale-price limit 846 is checked only for voucher types in
                    // SaleTotalDisplayVchtypes; other types always show history sale prices.
                    if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType) &&
                        !CarpaClient.Common.LimitUtils.Limit(846, OperatorLimit.QuerySum))
                        return;
                    GetHistoryPrice(sender, "S");
                    break;

                case "打印(P)":
                    Form.XWPrint.DoClick();
                    break;

                case "帮助(H)":
                    Form.BillHelp.DoClick();
                    break;

                case "附加信息公式设置":
                case "修改显示字段定义":
                    // The tag, the grid name, tells the formula editor which grid's focused column
                    // to change.
                    SetCustomFormula(item.Tag.ToString());
                    break;

                case "清除显示字段定义":
                    DeleteFormult(item.Tag.ToString());
                    break;
            }
        }

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // The grid name is stored in GoodsBillState.SelectGridName, which RowDataToGrid uses
            // when it gets no grid.
            IHashObject rowData = e.TargetGrid.SelectedRowData;
            GoodsBillState.SelectGridName = e.TargetGrid.Name;
            // isEnabled1 needs a selected, non-empty row. isEnabled is false in browse and
            // check-number states, while isEnabled2 is false only when browsing.
            bool isEnabled1 = rowData != null && rowData.Count != 0;
            var menus = new List<IHashObject>();
            bool isEnabled = GoodsBillState.BillOpenState != BillOpenState.Browser &&
                             !(GoodsBillState.BillOpenState == BillOpenState.CheckNum);

            bool isEnabled2 = GoodsBillState.BillOpenState != BillOpenState.Browser;

            if (isEnabled2)
            {
                // The two formula items exist whenever the bill is not being browsed, but are
                // visible only when the focused column is a formula number column.
                var column = e.TargetGrid.FocusedColumn as XWNumberColumn;
                menus.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled", "isvisible" },
                                            new object[] { "修改显示字段定义", Shortcut.None, true, true, column != null && column.IsFormulaColumn }));
                menus.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled", "isvisible" },
                                         new object[] { "清除显示字段定义", Shortcut.None, false, true, column != null && column.IsFormulaColumn }));

            }
            // Subclass items go between the formula items and the print item, so they appear in
            // that order.
            AddGridPopopMenu(menus, isEnabled1, isEnabled, e.TargetGrid);
            menus.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled" },
                                     new object[] { "打印(P)", Shortcut.F11, true, true }));
            // The help item is added only for SOLDTRAN and PURCHASETRAN vouchers and follows
            // isEnabled.
            if (VchModel.VchType == VchType.SOLDTRAN || VchModel.VchType == VchType.PURCHASETRAN)
            {
                menus.Add(GridMenu.CreateMenu("帮助(H)", Shortcut.F1, false, isEnabled));
            }

            PopupMenu popupMenu = e.PopupMenu;
            // Each descriptor becomes a MenuItem. isvisible defaults to true when it is absent, as
            // for the print and help descriptors. Every item shares one click handler and carries
            // the grid name as its tag.
            for (int i = 0; i < menus.Count; i++)
            {
                IHashObject temp = menus[i];
                MenuItem item = new MenuItem();
                item.BeginGroup = temp.GetValue<bool>("begingroup");
                item.Text = temp.GetValue<string>("text");
                item.Shortcut = temp.GetValue<Shortcut>("shortcut");
                item.IsVisible = temp.GetValue<bool>("isvisible", true);
                item.IsEnabled = temp.GetValue<bool>("IsEnabled");
                // The 赠品 item keeps its shortcut text but does not react to the key.
                if (temp.GetValue<string>("text") == "赠品")
                {
                    item.DisableShortcut = true;
                }
                item.Click += GridPopopMenuClick;
                item.Tag = e.TargetGrid.Name;
                // An item is skipped when CheckContainsMenuItem reports a matching item already in
                // the popup.
                if (!ClientBillUtils.CheckContainsMenuItem(popupMenu, item))
                    popupMenu.Items.Add(item);
            }
            // When the selected column is a GraspDetailCodeColumn, any 对齐方式和显示格式 item already in
            // the popup is hidden.
            if (e.TargetGrid.SelectedColumn is GraspDetailCodeColumn)
                for (int i = 0; i < popupMenu.Items.Count; i++)
                {
                    if ((popupMenu.Items[i] as MenuItem).Text == "对齐方式和显示格式")
                    {
                        (popupMenu.Items[i] as MenuItem).IsVisible = false;
                    }
                }
        }

        /// <summary>
        /// 数量为0的记录，点击单元格变色
        /// </summary>
        /// <param name="grid"></param>
        public void SetCellCancel(DataGrid grid)
        {
            // Without a selected row nothing happens. The row's pstutas text is converted by
            // BillStateToInt, and only states 1 and 3 set GoodsBill.isGridClickCell.
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            int state = AppUtilsClient.BillStateToInt(row.GetValue<string>("pstutas", string.Empty));
            if (state == 1 || state == 3)
            {
                GoodsBill.isGridClickCell = true;
            }
        }

        /// <summary>
        /// 选择商品后确定刷到表格处理
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <param name="grid">当前操作的grid</param>
        /// <param name="isImport"></param>
        public override void RowDataToGrid(IList list, int index, DataGrid grid = null, bool isImport = false)
        {
            // A null or empty list is ignored. Each call handles only list[index], and further
            // items are reached through the dialog callbacks below or through LoopRowDataToGrid.
            if (list == null || list.Count == 0) return;

            //当前的商品
            IHashObject ptypeObj = list[index] as IHashObject;

            // Keys written onto ptypeObj below are what the server stock check and the row
            // building read.
            SetLastUnit(ptypeObj);

            //是否启用多仓库
            ptypeObj["mutilktype"] = CheckMutiKtype();
            ptypeObj["vchtype"] = (int)VchModel.VchType;

            //设置当前的仓库（如果存在多仓库的，那么就是第二仓库，否则就是第一仓库）
            ptypeObj["ndxktypeid"] = VchTypeHelper.ProduceVchtype(VchModel.VchType)
                                         ? Form.Ktype2.Value
                                         : Form.Ktype.Value;

            if (VchTypeHelper.RationVchtype(VchModel.VchType)) ptypeObj["ndxktypeid2"] = Form.Ktype2.Value; //定量杂出单
            if (VchTypeHelper.BillChanges(VchModel.VchType))
            {
                ptypeObj["ndxktypeid2"] = Form.Ktype2.Value;
                ptypeObj["ndxktypeid"] = Form.Ktype.Value;
            }
            ptypeObj["btypeid"] = Form.Btype.Value;
            ptypeObj["gridName"] = grid == null ? GoodsBillState.SelectGridName : grid.Name;

            // 若当前单据存在商品相关的代码的能力，且该单据控制代码的单据 && 单据选择了往来单位，才有相关的控制。
            var codeColumn = grid.FindColumn("bcode");
            // codeswith is true only when the code switch is visible, the grid's bcode column
            // exists and is visible, and a trading unit is chosen.
            ptypeObj["codeswith"] = Form.PtypeCodeSwith.IsVisible && codeColumn != null && codeColumn.IsVisible && !string.IsNullOrEmpty(VchModel.BtypeID);

            //设置单据类型，单据类型：单据 / 盘点 / 批号 / 修改
            ptypeObj["billtype"] = (int)GoodsBill.BillType;

            // Imported items always get flag 1; otherwise the item keeps its own value, defaulting
            // to 0.
            ptypeObj["get_lastunit_flag"] = isImport ? 1 : ptypeObj.GetValue<int>("get_lastunit_flag", 0);
            //防止在grid中选择了商品后，仓库会重回默认仓库
            var selectRow = grid.SelectedRowData;
            // A warehouse already on the selected grid row overrides the header warehouse chosen
            // above.
            if (selectRow != null && !CustomString.Empty(selectRow.GetValue<string>("ktypeid", string.Empty)))
                ptypeObj["ndxktypeid"] = selectRow.GetValue<string>("ktypeid");
            ClientBillUtils.SetPtypeValue(ptypeObj, ptypeObj, grid.Name);

            // 只有在当前单据不存在往来的时候，才去获得往来的价格
            GetOneTrackPriceParams(ref ptypeObj);

            #region 检查现存量
            // The form is disabled around the synchronous server stock check and enabled again
            // afterwards.
            Form.IsTemporaryDisabled = true;
            var result = BillService.CheckPtypeStock(ptypeObj);
            Form.IsTemporaryDisabled = false;

            // 有现存量，就不会去弹出负库存的提示，否则会出现两个提示的样式
            bool neg = true;
            // Warnings are tested in the order WarnUp, WarnDown, Neg. The first one flagged shows
            // its message and breaks the loop, so at most one dialog appears. neg is then false
            // and the direct add after the loop is skipped.
            string[] msgs = new[] { "WarnUp", "WarnDown", "Neg" };
            MessageBoxConfirmClosedHandler handler = null;
            foreach (var msg in msgs)
            {
                bool isShow = result.GetValue<bool>("show" + msg, false);
                if (isShow)
                {
                    neg = false;
                    // An open barcode entry popup is closed before the confirm dialog is shown.
                    var dlg = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                    if (dlg != null) dlg.Close();
                    // apply is true when the relevant warehouse has a value. The main grid "Grid"
                    // uses Ktype, other grids use Ktype2, and COSTBILL uses Ktype for every grid.
                    bool apply = grid.Name == "Grid"
                                     ? !CustomString.Empty(CarpaClient.FormatData.ObjToString(Form.Ktype.Value))
                                     : VchModel.VchType == VchType.COSTBILL
                                           ? !CustomString.Empty(CarpaClient.FormatData.ObjToString(Form.Ktype.Value))
                                           : !CustomString.Empty(
                                                 CarpaClient.FormatData.ObjToString(Form.Ktype2.Value));
                    var kusercodeColumn = grid.FindColumn("kusercode");
                    if (kusercodeColumn != null && kusercodeColumn.IsVisible)
                    {
                        //当无仓库编码信息时，在提示框下方输入内容时阻止输入仓库编码
                        kusercodeColumn.IsTabStop = !apply;
                    }
                    // The grid is tagged "ModalFormShowed" before the dialog opens.
                    grid.Tag = "ModalFormShowed";

                    string message = result.GetValue<string>(msg + "Message", string.Empty);
                    // Confirming adds the item. Declining continues only for WarnDown and only if
                    // another item remains. Example: with three items, declining WarnDown at index
                    // 0 calls RowDataToGrid for index 1, while declining WarnUp or Neg stops the
                    // rest of the list.
                    GraspMessageBox.Confirm(message, handler ?? (handler = ok1 =>
                                                                      {
                                                                          if (ok1)
                                                                          {
                                                                              LoopRowDataToGrid(list,
                                                                                                index,
                                                                                                ptypeObj,
                                                                                                result,
                                                                                                grid,
                                                                                                isImport); //像grid添加数据
                                                                          }
                                                                          else
                                                                          {
                                                                              if (msg != @"WarnDown") return;
                                                                              //直接费，即是负库存允许销售
                                                                              if (index +
                                                                                  1 >= list.Count) return;
                                                                              RowDataToGrid(list, index + 1,
                                                                                            grid, isImport);
                                                                          }
                                                                      }));
                    break;
                }

            }
            // No flagged warning means the item is added immediately with the server result.
            if (neg) LoopRowDataToGrid(list, index, ptypeObj, result, grid, isImport); //像grid添加数据
            #endregion
        }

        /// <summary>
        /// 负库存单据的确认
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <param name="rowData"></param>
        /// <param name="resultData"></param>
        /// <param name="grid"></param>
        /// <param name="isImport"></param>
        private void NegConfirmMessage(IList list, int index, IHashObject rowData, IHashObject resultData, DataGrid grid = null, bool isImport = false)
        {
            // Without showNeg the item goes straight to the grid. Otherwise a yes adds it, and a
            // no skips to the next item if one remains.
            if (!resultData.GetValue<bool>("showNeg", false))
            {
                LoopRowDataToGrid(list, index, rowData, resultData, grid);
                return;
            }

            MessageBoxConfirmClosedHandler handler = null;
            handler = ok1 =>
            {
                if (!ok1)
                {
                    if (index + 1 >= list.Count) return;
                    RowDataToGrid(list, index + 1, grid);
                }
                else
                {
                    LoopRowDataToGrid(list, index, rowData, resultData, grid);
                }
            };

            GraspMessageBox.Confirm(resultData.GetValue<string>("NegMessage", string.Empty), handler);
        }

        /// <summary>
        /// 库存量为空或为负,消息提示
        /// </summary>
        /// <param name="tcList">选中商品集合</param>
        /// <param name="index">数据所在位置</param>
        /// <param name="rowData">选中数据</param>
        /// <param name="resultData">返回数据集合</param>
        /// <param name="grid"></param>
        /// <param name="isImport"></param>
        internal void LoopRowDataToGrid(IList tcList, int index, IHashObject rowData, IHashObject resultData, DataGrid grid = null, bool isImport = false)
        {
            #region 设置表格数据行

            // Only items whose sonnum is 0 become a prepared row. Other items still reach
            // BillLoopRunner.Run, but with an empty row list.
            var loopRowByRowToGridList = new HashObjectList();
            if (rowData.GetValue<int>("sonnum") == 0)
            {
                // The target grid name, the flag (1 for Grid2, 0 otherwise) and the server stock
                // result are stored on the item before ToRowData builds the row from it.
                rowData["databind_gridname"] = grid.Name;
                rowData["flag"] = grid.Name == "Grid2" ? 1 : 0;
                rowData["resultData"] = resultData;
                var preValue = ToRowData(rowData, isImport);

                // 即时库存查询功能，如果是1，当前TC的数量不会置空
                ShowBillHelper.IsQtyKeepUserInput(preValue, grid);

                ShowBillHelper.SetSltypeToNull(preValue);

                ShowBillHelper.RemoveKeepUserInput(grid);
                // The prepared row records whether multi-warehouse applies at the moment it is
                // built.
                preValue["ismultktype"] = CheckMutiKtype();
                loopRowByRowToGridList.Add(preValue);
            }
            // The barcode amount check runs on the raw item before it is passed on.
            CheckBarCodeTotalLimit(rowData);
            // The whole list, the current index and the prepared rows are handed to
            // BillLoopRunner.Run together with the grid and form.
            BillLoopRunner.Run(tcList, grid, loopRowByRowToGridList, Form, index, isImport);

            //在TC插入数据后，恢复表格可用
            Form.IsTemporaryDisabled = false;
            // isTcChangeCell is set after every item is handed on, whether or not a row was
            // prepared.
            GoodsBill.isTcChangeCell = true;
            // 暂时不知道为何要禁用单据选择
            if (Form.BillType.IsVisible)
                Form.BillType.IsEnabled = false;
            #endregion
            // lastUnit is reset after each item is handed on.
            lastUnit = null;
        }

        /// <summary>
        /// 添加条纹码数据时总额判断
        /// </summary>
        /// <returns></returns>
        private void CheckBarCodeTotalLimit(IHashObject row)
        {
            // Only rows entered by barcode are checked.
            if (row.GetValue<string>("operatetype", string.Empty) == "entryBarcode")
            {
                var qty = row.GetValue<decimal>("qty", 0);//数量
                var price = row.GetValue<decimal>("price", 0);//单价
                // Example: qty 2000 at price 600000 gives 1.2e9, which is over the 1e9 bound. The
                // price becomes 0 and the row is recomputed from qty, so the amount falls to 0.
                if (Math.Abs(qty * price) > 1000000000)
                {
                    Galbenia.Windows.Controls.Form form = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                    if (form != null) form.Close();
                    string msg = "运算结果金额列超出允许的值，系统将自动还原为修改前的值!";
                    // Closing the message reopens barcode entry through DoBarCodeEntry, so the
                    // user can scan again.
                    Galbenia.Windows.Common.MessageBoxShowClosedHandler handler = () => { DoBarCodeEntry(Form.BarCodeEntry, new EventArgs()); };
                    GraspMessageBox.Show(msg, handler);
                    row["price"] = 0;
                    //并重算表格中该商品行的金额
                    ClientBillUtils.RowComput(row, "qty");
                }
            }
        }
    }
}
