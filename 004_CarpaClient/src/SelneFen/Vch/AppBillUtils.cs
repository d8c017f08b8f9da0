/*
 * Static helpers for goods-bill forms that decide which controls and grid columns are shown,
 * hidden, read-only or enabled. They decide this from the bill type code, the audit value,
 * initial-entry mode and flags sent by the server. Several helpers share state through the form
 * rather than return values: Pack.AuditValue, Pack._auditFlag, the hdnGridReadOnly field and
 * Pack.Form.PageParams entries such as "isini" and per-grid flags. So SetAuditingFlag or
 * setAuditValue must run before refreshAudit, refreshVisible or SetSpecialAudit read those values.
 * The cargo helpers fill a detail row's cargo fields from a neighbouring row or from
 * GoodsBillServiceProxy lookups. The instance part adds insert/delete row items to the grids'
 * popup menus.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Service;
using CarpaClient.Test;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen;
using SelneFen.Common;
using SelneFen.Controls;
using SelneFen.Service;
using SelneFen.Test;
using SelneFen.Utils;
using SelneFen.Vch;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Utils;
using CarpaServer.Utils.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Utils;
using ServerContext = Carpa.Collections.IHashObject;

namespace SelneFen.Vch
{
    /// <summary>
    /// Mostly static; an instance is needed only for BindExtendMenu, whose menu handlers read the
    /// pack field of that instance.
    /// </summary>
    public class AppBillUtils {
        
        /// <summary>
        /// Set by the constructor; separate from pack, which BindExtendMenu assigns.
        /// </summary>
        private GoodsBillUI _pack;
        /// <summary>
        /// Last grid handled by BindExtendMenu; BindMenu's own parameter shadows it inside the menu
        /// handler.
        /// </summary>
        private XWGrid grid = null;
        /// <summary>
        /// Set by BindExtendMenu and read by every menu handler it installs, at the moment the menu
        /// opens, so a later BindExtendMenu call on the same instance changes what earlier handlers
        /// see.
        /// </summary>
        private GoodsBillUI pack = null;

        public AppBillUtils(GoodsBillUI pack) {
            _pack = pack;
        }

        /// <summary>
        /// Copies the hash into a new CarpaClient.Vch.Bill and returns it as T; Convert.ChangeType
        /// returns the object unchanged when it already is a T, otherwise it needs IConvertible and
        /// throws InvalidCastException, so T should be a type Bill already is, such as IBill.
        /// </summary>
        public T GetBill<T>(IHashObject data_)
        {
            IBill data = new CarpaClient.Vch.Bill();
            data.FromHash(data_);
            return (T)Convert.ChangeType(data, typeof(T), null);
        }

        /// <summary>
        /// 根据销售类型得到销售时的取售价
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string PriceType(int value) {
            string priceType = string.Empty;           
            Dictionary<int, string> PriceTypeList = CreatePriceTypeList();
            // The indexer throws KeyNotFoundException for any value outside 1..13; for example 3
            // gives "presaleprice3" and 11 gives "retailprice".
            priceType = PriceTypeList[value];
            return priceType;            
        }

        /// <summary>
        /// 得到大的销售模式的列表
        /// </summary>
        /// <returns></returns>
        private static Dictionary<int, string> CreatePriceTypeList() {
            // A fresh dictionary is built on each call, so nothing is shared or cached between
            // calls.
            Dictionary<int, string> PriceTypeList = new Dictionary<int, string>();
            PriceTypeList.Add(1, "presaleprice1");
            PriceTypeList.Add(2, "presaleprice2");
            PriceTypeList.Add(3, "presaleprice3");
            PriceTypeList.Add(4, "presaleprice4");
            PriceTypeList.Add(5, "presaleprice5");
            PriceTypeList.Add(6, "presaleprice6");
            PriceTypeList.Add(7, "presaleprice7");
            PriceTypeList.Add(8, "presaleprice8");
            PriceTypeList.Add(9, "presaleprice9");
            PriceTypeList.Add(10, "presaleprice10");
            PriceTypeList.Add(11, "retailprice");
            PriceTypeList.Add(12, "topsaleprice");
            PriceTypeList.Add(13, "lowsaleprice"); 
            return PriceTypeList;
        }

        public static List<XWSelectorColumn> GetCargoList(DataGrid grid){
            List<XWSelectorColumn> cargolist = new List<XWSelectorColumn>(); ;
            // A null grid gives an empty list rather than an exception.
            if (grid == null)
                return cargolist;
            CargoNameList[] allCargoName = { CargoNameList.cargoid, CargoNameList.outcargoid, CargoNameList.incargoid };
            foreach(CargoNameList cargo in allCargoName){
                string cargoName = Enum.GetName(typeof(CargoNameList), cargo);
                // Tries the enum member name as written, then its lower-case form, before giving
                // up on that column.
                Column column =
                    grid.FindColumn(cargoName) ?? grid.FindColumn(cargoName.ToLower());
                // Only selector columns are collected; a column with a matching name but another
                // type is ignored.
                if (column != null && column is XWSelectorColumn)
                    cargolist.Add(column as XWSelectorColumn);
            }
                return cargolist;
        }

        public static List<DataGrid> GetCurrFormAllGrid(Form form)
        {
            // Grids are returned in this order, grid, grid_in, grid_out, with absent ones left
            // out.
            GridNameList[] allGridName = {GridNameList.grid , GridNameList.grid_in , GridNameList.grid_out};
            return GetCurrFormAllGrid(allGridName , form);
        }

        public static List<DataGrid> GetCurrFormAllGrid(GridNameList[] allGridName , Form form)
        {
            List<DataGrid> list = new List<DataGrid>();
            string[] billList = new string[0];
            foreach (GridNameList grid  in allGridName)
            {
                string gridName = Enum.GetName(typeof(GridNameList), grid);
                // Missing grids are skipped, so the list can be empty on forms without any of the
                // named grids.
                if (form.FindControl<DataGrid>(gridName) == null)
                    continue;
                list.Add(form.FindControl<DataGrid>(gridName));
            }
            return list;
        }

        //isini
        public static void GetIniInfo(GoodsBillUI Pack, ServerContext ServerContext)
        {
            //q 是初始化的不需要重复添加
            if (Pack.Form.PageParams.ContainsKey("BillnumberId") && Pack.Form.PageParams.GetValue<string>("BillnumberId", "") != "-1")
            {
                // Runs only for a saved bill, that is when BillnumberId exists and is not "-1";
                // "isini" is then copied from the server context if the bill type code is in this
                // comma list, and set to 0 otherwise.
                string old_arryini = "11,12,45,46,313,160,141,34,6,161,145,167,168,170,172,148,149,150,151,116,115,128,129,189,190,36,93,84,85,212,213,400,401,402,403,404,405,450";
                Pack.Form.PageParams["isini"] = AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), old_arryini) ? ServerContext["isini"] : 0;
            }
        }

        public static void doEmployeeLock(GoodsBillUI Pack, ServerContext ServerContext)
        {
            int[] bt = { 11, 12, 45, 46, 160, 141, 34, 6, 161, 145, 167, 170, 172, 116, 115, 128, 129, 189, 190,148,168,150,149,151,4,66,181,85,84,93 };
            // The alert path needs all four conditions: the AC system is on, the bill type is in
            // bt, Isatypeid1 is present and equals the literal checked; any other combination
            // falls to the else branch. The alert condition itself is passed to
            // UIUtils.CheckAlert, and it reads "isv3atype" with ToString only when aloneusebsys is
            // false and BillEditEmployee is false.
            if (SysData.isuseacsystem && bt.Contains((int)Pack.BillType) && ServerContext["Isatypeid1"] != null && ServerContext["Isatypeid1"].ToString() == "ohno")
                UIUtils.CheckAlert(!SysData.aloneusebsys && (UserConfig.BillEditEmployee || "V3" == ServerContext["isv3atype"].ToString()), "该单据没有设置往来科目！");
            else
            {
                // The else branch requires ServerContext["bill"] to be an IHashObject; missing
                // atypeid1 values become empty strings so the selector never receives null.
                IHashObject bill = ServerContext["bill"] as IHashObject;
                Pack.Atypeid1CanSelect.Value = bill.GetValue<string>("atypeid1") == null ? "" : bill.GetValue<string>("atypeid1");
                Pack.Atypeid1CanSelect.Text = bill.GetValue<string>("atypeid1name") == null ? "" : bill.GetValue<string>("atypeid1name");
            }
        }

        //审核
        public static void setAuditValue(GoodsBillUI Pack, IHashObject PageParams)
        {
            // Without an "ifaudit" key the audit value and both audit buttons are left as they
            // are.
            if (!PageParams.ContainsKey("ifaudit")) return;

            // A null or blank value maps to 2; otherwise the trimmed text must parse as an
            // integer, or Convert.ToInt32 throws.
            if (PageParams.GetValue<string>("ifaudit") == null || string.IsNullOrEmpty(PageParams.GetValue<string>("ifaudit").Trim()))
                Pack.AuditValue = 2;
            else
            Pack.AuditValue = Convert.ToInt32(PageParams["ifaudit"].ToString().Trim());

            // AuditBill shows only for audit values 0 and 1, and never for user ID "00001".
            Pack.AuditBill.IsVisible = Pack.AuditValue == 0 || Pack.AuditValue == 1 ? UserInfo.UserID != "00001" : false;
            // AuditBillProcess shows only for audit value -1, with the same user exclusion.
            Pack.AuditBillProcess.IsVisible = Pack.AuditValue == -1 ? UserInfo.UserID != "00001" : false;
        }

        //设置颜色
        public static void SetCommonControlLableColor(GoodsBillUI Pack)
        {
            // Any of these controls may be absent on a given bill form; the null check in the loop
            // skips those.
            DateEdit BillDate = Pack.Form.FindControl<DateEdit>("BillDate");
            TextEdit BillCode = Pack.Form.FindControl<TextEdit>("BillCode");
            XWSelectorEdit Subsite = Pack.Form.FindControl<XWSelectorEdit>("Subsite");
            XWSelectorEdit Btype = Pack.Form.FindControl<XWSelectorEdit>("Btype");
            XWSelectorEdit Employee = Pack.Form.FindControl<XWSelectorEdit>("Employee");
            XWSelectorEdit Department = Pack.Form.FindControl<XWSelectorEdit>("Department");
            XWSelectorEdit StockOut = Pack.Form.FindControl<XWSelectorEdit>("StockOut");
            XWSelectorEdit StockIn = Pack.Form.FindControl<XWSelectorEdit>("StockIn");
            XWSelectorEdit Stock = Pack.Form.FindControl<XWSelectorEdit>("Stock");
            SelectorEdit OtherOperationSort = Pack.Form.FindControl<SelectorEdit>("OtherOperationSort");

            Control[] Controls = { BillDate, BillCode, Subsite, Btype, Employee, Department, StockOut, StockIn, Stock,OtherOperationSort };
            foreach (Control control in Controls) {
                if (control != null) {
                    control.LabelTextColor = "blue";   
                }
            }
        }

        //bills.js里添加事件
        public static void DoAddControlerAttribute(GoodsBillUI Pack)
        {
            // For every bill type except INITORENTERINVENTORY_YHJ, Subsite is taken out of the tab
            // order and shown only when SysData.IfSType is set; the `?? new ...` pattern writes to
            // a throwaway control when Subsite is null, so no null check is needed.
            if (Pack.BillType != BillType.INITORENTERINVENTORY_YHJ)
            {
                ((System.Windows.Controls.Control)Pack.Subsite ?? new XWSelectorEdit()).IsTabStop = false;
                (Pack.Subsite ?? new XWSelectorEdit()).IsVisible = SysData.IfSType;
            }

            // Each grid must contain at least one RowDeleteColumn, since [0] throws otherwise;
            // clicking that column's header then opens the insert popup. The GridIn branch also
            // touches GridOut, so a form with GridIn is expected to have GridOut as well.
            if (Pack.Grid != null)
            {
                (Pack.Grid.Columns.OfType<RowDeleteColumn>().ToList())[0].AllowInsertRowByClickHeader = true;
                (Pack.Grid.Columns.OfType<RowDeleteColumn>().ToList())[0].HeaderClick +=
            new EventHandler(RowDeleteColumnInsertClick);
            }
            else if (Pack.GridIn != null)
            {
                (Pack.GridIn.Columns.OfType<RowDeleteColumn>().ToList())[0].AllowInsertRowByClickHeader = true;
                (Pack.GridOut.Columns.OfType<RowDeleteColumn>().ToList())[0].AllowInsertRowByClickHeader = true;
                (Pack.GridIn.Columns.OfType<RowDeleteColumn>().ToList())[0].HeaderClick +=
            new EventHandler(RowDeleteColumnInsertClick);
                (Pack.GridOut.Columns.OfType<RowDeleteColumn>().ToList())[0].HeaderClick +=
            new EventHandler(RowDeleteColumnInsertClick);
            }
        }

        public static void RowDeleteColumnInsertClick(object sender, EventArgs e)
        {
            // sender is the RowDeleteColumn whose header was clicked; its owning grid supplies the
            // form used to find or create the popup.
            RowDeleteColumn column = sender as RowDeleteColumn;

            DataGrid grid = column.OwningGrid as FXGrid ?? column.OwningGrid as XWGrid;

            // e must be a MouseButtonEventArgs; the position relative to the root (null) is where
            // the popup opens.
            Point MousePoint = (e as MouseButtonEventArgs).GetPosition(null);

            // The popup is created once per form under the name "addpop" and reused on later
            // clicks, so the menu items below are built only on the first click.
            PopupMenu pop = grid.Form.FindControl<PopupMenu>("addpop");
            if (pop != null)
            {
                pop.PopupAt(MousePoint);
                return;
            }

            MenuItem menu = new MenuItem();
            menu.Text = "插入一行";
            menu.IsVisible = true;
            menu.Click += delegate(object sender1, EventArgs e1)
            {
                // Both menu items act on whichever grid holds focus on the form when the item is
                // clicked, not necessarily the grid whose header opened the menu.
                DataGrid FocusGrid = (sender1 as MenuItem).Form.FocusedControl as FXGrid ?? (sender1 as MenuItem).Form.FocusedControl as XWGrid;
                int insertrow = FocusGrid.SelectedRowIndex;
                // With no selected row (index -1) the blank row is inserted at the top.
                if (insertrow < 0)
                    insertrow = 0;
                FocusGrid.InsertRowData(insertrow, new HashObject());
            };

            MenuItem menu1 = new MenuItem();
            menu1.Text = "新增一行";
            menu1.IsVisible = true;
            menu1.Click += delegate(object sender2, EventArgs e2)
            {
                DataGrid cgrid = (sender2 as MenuItem).Form.FocusedControl as FXGrid ?? (sender2 as MenuItem).Form.FocusedControl as XWGrid;
                cgrid.AppendRowData(new HashObject(), true);
                // Selecting the new last row is deferred through Dispatcher.BeginInvoke so it runs
                // after the append has been handled; focus then goes to the first column's field.
                cgrid.Dispatcher.BeginInvoke(() =>
                {
                    cgrid.SelectedRowIndex = cgrid.RowCount - 1;
                    cgrid.FocusSelectedRowColumn(cgrid.Columns[0].DataField);
                });
            };

            // Registered under the same name that the FindControl lookup above checks, which is
            // what makes the reuse work.
            pop = grid.Form.CreateControl<PopupMenu>();
            pop.Name = "addpop";
            pop.Items.Add(menu);
            pop.Items.Add(menu1);
            pop.IsVisible = true;
            pop.PopupAt(MousePoint);

        }

        //控件的权限
        public static void IsVisableReadOnly(GoodsBillUI Pack, ServerContext ServerContext, IHashObject PageParams) {
            //根据隐藏表示符 进行判断是如何进行隐藏和设置不可编辑
            List<object[]> Readonlys = new List<object[]>();
            List<object[]> Visibles = new List<object[]>();
            // Index i in grids pairs with Readonlys[i] and Visibles[i], so each branch below adds
            // the lists in the same order as its grids.
            DataGrid[] grids = { Pack.Grid, Pack.GridIn, Pack.GridOut };
            // For these codes the combination grid uses the "up" lists and the main grid uses the
            // "down" lists.
            if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "12,46,313"))
            {
                grids = new DataGrid[] { Pack.GridCombination, Pack.Grid };
                Readonlys.Add(ServerContext["IsReadonlyup"] as object[]);
                Readonlys.Add(ServerContext["IsReadonlydown"] as object[]);

                Visibles.Add(ServerContext["IsVisibleup"] as object[]);
                Visibles.Add(ServerContext["IsVisibledown"] as object[]);
            }
            else if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "305")) {
                // For this code both grids get the same IsReadonly and IsVisible lists, added
                // twice to keep the index pairing.
                grids = new DataGrid[] { Pack.GridCombination, Pack.Grid };
                Readonlys.Add(ServerContext["IsReadonly"] as object[]);
                Visibles.Add(ServerContext["IsVisible"] as object[]);
                Readonlys.Add(ServerContext["IsReadonly"] as object[]);
                Visibles.Add(ServerContext["IsVisible"] as object[]);
            }
            else {
                // Default: main, in and out grids with their own lists; a missing server entry
                // yields null and would throw at Contains for a grid that exists.
                Readonlys.Add(ServerContext["IsReadonly"] as object[]);
                Readonlys.Add(ServerContext["IsReadonlyIn"] as object[]);
                Readonlys.Add(ServerContext["IsReadonlyOut"] as object[]);

                Visibles.Add(ServerContext["IsVisible"] as object[]);
                Visibles.Add(ServerContext["IsVisibleIn"] as object[]);
                Visibles.Add(ServerContext["IsVisibleOut"] as object[]);
            }

            // Null grids are skipped but still use up their index, so list positions stay aligned
            // with grid positions.
            for (int i = 0; i < grids.Length; i++)
            {
                DataGrid grid = grids[i];
                if (grid == null)
                    continue;
                object[] Readonly = (object[])Readonlys[i];
                object[] Visible = (object[])Visibles[i];

                foreach (Column c in grid.Columns)
                {
                    // Columns named in the read-only list are locked; a locked "tax" column also
                    // disables the header Tax editor.
                    if (Readonly.Contains(c.DataField))
                    {
                            c.IsReadOnly = true;
                            if (c.DataField.ToLower() == "tax") {
                                ((System.Windows.Controls.Control)Pack.Tax ?? new NumberEdit()).IsEnabled = false ;
                            }

                    }
                    // Fields named in the "IsVisible" lists end up hidden: keepVisible starts
                    // false and is only set when the field is absent from the list.
                    bool keepVisible = false;
                    // Unit-related fields stay visible only when double units are on. In
                    // initial-entry mode ("isini" = "1"), omid and nocompleteqty are hidden as
                    // well. This step only hides columns; it never shows one that is already
                    // hidden.
                    if (!Visible.Contains(c.DataField))
                        if (UserConfig.DoubleUnit || !AppUtils.CheckExists(c.DataField, "assistantunit,unitrate,nqty,nunit,stocknqty,countnqty")) {
                            keepVisible = (PageParams.GetValue<string>("isini") ?? "") != "1"
                                || !AppUtils.CheckExists(c.DataField, "omid,nocompleteqty");
                        }
                    if (!keepVisible)
                    {
                        c.IsVisible = false;

                        // Hiding accountqty also records false under the grid's lower-case name in
                        // PageParams.
                        AccountQtyIsShowInCargo(Pack, c.DataField.ToLower(), grid.Name.ToLower());
                    }

                    // In initial-entry mode, batch number and date columns are made editable again
                    // even if the read-only list locked them above.
                    if ((PageParams.GetValue<string>("isini") ?? "") == "1" &&
                        AppUtils.CheckExists(c.DataField, "goodsnumber,producedate,validdate"))
                    {
                        c.IsReadOnly = false;
                    }
                }               
            }
        }

        private static void AccountQtyIsShowInCargo(GoodsBillUI Pack, string columnDataField,string gridName)
        {
            // Only the accountqty column sets the flag; any other field is ignored.
            if (columnDataField != "accountqty")
                return;
            Pack.Form.PageParams[gridName] = false;
        }

        //用户自定义包装单位
        public static void IsShowCustomassistantunit(GoodsBillUI Pack , ServerContext ServerContext , IHashObject PageParams)
        {
            // ServerContext and PageParams are not read; only UserConfig.DoubleUnit decides.
            DataGrid[] grids = { Pack.Grid, Pack.GridIn, Pack.GridOut };
            for (int i = 0; i < 3; i++)
            {
                DataGrid grid = grids[i];
                if (grid == null)
                    continue;
                foreach (Column c in grid.Columns)
                {
                    if (c.DataField == null)
                        continue;
                    // The custom assistant unit column is hidden when double units are off and
                    // left as it is otherwise; columns with no data field are skipped.
                    if (c.DataField.ToLower() == "customassistantunit" && !UserConfig.DoubleUnit)
                    {
                        c.IsVisible = false;
                    }
                }
            }
        }

        //获取初始化信息
        public static void SetInitVch(GoodsBillUI Pack, IHashObject PageParams) {
            // Everything below applies only in initial-entry mode ("isini" = "1"); other bills
            // return at once.
            if (PageParams.GetValue<string>("isini", "") != "1")
                return;

            // These controls are accessed directly, so each must exist on the form; later ones use
            // the `?? new ...` pattern because they may be absent.
            Pack.UpdateE.IsVisible = false;
            Pack.Checker.IsVisible = false;
            Pack.Tallyer.IsVisible = false;
            Pack.BillAssistant.IsVisible = false;
            Pack.VaildataSave.IsVisible = false;
            Pack.CouponInput.IsVisible = false;
            Pack.Atypeid1CanSelect.IsVisible = SysData.isuseacsystem;
            Pack.Atypeid1CanSelect.IsEnabled = true;
            Pack.Atypeid1CanSelect.LabelTextColor = "blue";
            Pack.NCompleteTotal.IsVisible = true;
            Pack.PriceType.IsVisible = false;
            Pack.VipInput.IsVisible = false;
            Pack.MultAtypeSelect.IsVisible = false;
            Pack.TotalInmoney.IsVisible = false;
            Pack.Preference.IsEnabled = false;
            Pack.AfterPreference.IsEnabled = false;

            Pack.AllDiscount.IsVisible = false;
            Pack.LoadAuditBill.IsVisible = false;
            Pack.ShowAllDiscount.IsVisible = false;
            // When the page is in read-only mode, the charge-off total is locked as well.
            if (Pack.hdnGridReadOnly.Value.ToString() == "1")
            {//绑定isini事件至单据总金额
                Pack.NChargeOffTotal.IsReadOnly = true;
            }
            // The import button is left untouched for OUT_STORE and SALE_ORDER; for other types it
            // shows only when the page is editable.
            if(Pack.initImport!=null)
            {//153335 从销售订单转入销售单可以看到按钮调入页面预览窗口，应该去掉此按钮
                if(Pack.BillType!=BillType.OUT_STORE && Pack.BillType!=BillType.SALE_ORDER)
                {//153587 销售单和采购初期中：在显示界面转入单据变成黑色 不可点击且提示不能新开单，把这个按钮去掉
                    Pack.initImport.IsVisible = Pack.hdnGridReadOnly.Value.ToString() == "1" ? false : true;
                }
            }
            if (Pack.Atype != null)
                Pack.Atype.IsVisible = false;

            Pack.VaildataDraft.Text = "保存单据";
            if (Pack.LoadDraft != null)
            {
                Pack.LoadDraft.Text = "调入单据";
                Pack.LoadDraft.IsVisible = false;
            }

            Pack.Contrast.IsVisible = false;
            (Pack.btnSendMessage ?? new MenuItem()).IsVisible = false;
            Pack.btnPrint.IsVisible = false;

            //序列号批量打印
            (Pack.SerialPrintNum ?? new DropDownEdit()).IsVisible = false;
            (Pack.Form.FindControl<ExpandablePageControl>("SerialPanel") ?? new ExpandablePageControl()).IsVisible = false;
            (Pack.Form.FindControl<XWPrintButton>("SerialPrint") ?? new XWPrintButton()).IsVisible = false;
            (Pack.Form.FindControl<DropDownEdit>("SerialPrintNum") ?? new DropDownEdit()).IsVisible = false;
            (Pack.Form.FindControl<Button>("btnPerformance") ?? new Button()).IsVisible = false;

            // These codes use the combination grid; completeqty is shown there and hidden on the
            // main grid.
            if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "12,46"))//类型
            {
                SetColumnVisible(Pack.GridCombination);
                (Pack.GridCombination.FindColumn("completeqty") ?? new Column()).IsVisible = true;
                (Pack.Grid.FindColumn("completeqty") ?? new Column()).IsVisible = false; 
                // false is recorded under each grid's lower-case name, the same key
                // AccountQtyIsShowInCargo writes.
                Pack.Form.PageParams[Pack.GridCombination.Name.ToLower()] = false;
            }
            else
            {
                // Without a main grid, the form is assumed to have both GridIn and GridOut.
                if (Pack.Grid != null)
                {
                    SetColumnVisible(Pack.Grid);
                    Pack.Form.PageParams[Pack.Grid.Name.ToLower()] = false;
                } 
                else 
                {
                    SetColumnVisible(Pack.GridIn);
                    Pack.Form.PageParams[Pack.GridIn.Name.ToLower()] =false;
                    SetColumnVisible(Pack.GridOut);
                    Pack.Form.PageParams[Pack.GridOut.Name.ToLower()] = false;
                }              
            }
        }

        /// <summary>
        /// Hides serial, open-quantity and account columns and shows the invoice columns; missing
        /// columns are absorbed by `?? new Column()`. The grid must be an XWGrid, since the `as`
        /// cast otherwise gives null and setting AllowExport throws.
        /// </summary>
        public static void SetColumnVisible(DataGrid grid)
        {
            (grid.FindColumn("serial") ?? new Column()).IsVisible = false;
            (grid.FindColumn("serialsel") ?? new Column()).IsVisible = false;
            (grid.FindColumn("nocompleteqty") ?? new Column()).IsVisible = false;
            (grid.FindColumn("accountqty") ?? new Column()).IsVisible = false;

            (grid.FindColumn("ninvoicemoney",false) ?? new Column()).IsVisible = true;
            (grid.FindColumn("invoiceqty",false) ?? new Column()).IsVisible = true;
            (grid.FindColumn("virtualstockqty",false) ?? new Column()).IsVisible = false; //91929 存货预警 网页版没有
            (grid as XWGrid).AllowExport = false;  //91203
        }

        /// <summary>
        /// A null array does nothing; names that match no control are ignored.
        /// </summary>
        public static void SetControlVisibled(GoodsBillUI Pack, string[] controlName, bool isVisibled)
        {
            if (controlName == null)
                return;
            for (int i = 0, length = controlName.Length; i < length; i++)
            {
                // Empty names are skipped, which lets callers pass the result of splitting an
                // empty list.
                if (controlName[i] == "")
                    continue;
                IControl control = Pack.Form.FindControl<IControl>(controlName[i]);
                if (control != null)
                    control.IsVisible = isVisibled;
            }
        }

        public static void SetModifyAndRedWord(GoodsBillUI Pack, ServerContext ServerContext, HiddenField ifyearbill)
        {

            // Drafts hide both modifyBill and RedWord.
            string controlName = "modifyBill,RedWord";
            // Convert.ToBoolean returns false for a missing (null) entry, so a bill without
            // "ifDraft" is treated as a saved bill.
            bool isdraft = Convert.ToBoolean(ServerContext["ifDraft"]);//是否草稿
            if (!isdraft)//不是草稿
            {
                controlName = "";
                // For a saved bill, modifyBill is hidden only when the modify permission is
                // missing.
                if (!CarpaClient.Limit.LIMIT_MODIFYBILL)
                {
                    controlName = "modifyBill,";
                }
                bool canRedWord = false;
                // RedWord stays visible only if a red-word permission is held, the bill is not a
                // year bill ("ifyearbill" not "1"), and either the type is not one of the three
                // fixed-asset types or SysData.Assets is not "1".
                if (CarpaClient.Limit.LIMIT_REDWORD || CarpaClient.Limit.LIMIT_REDOTHER_BILL)
                {
                    if (ifyearbill == null || ifyearbill.Value.ToString() != "1")
                    {
                        canRedWord = !(Pack.BillType == BillType.FIXED_ASSETS_REPAIR || Pack.BillType == BillType.FIXED_ASSETS_DEPRECIATION || Pack.BillType == BillType.FIXED_ASSETS_DEPRECIATION_SCDZD)
                            || SysData.Assets != "1";
                    }
                }
                if (!canRedWord)
                {
                    controlName += "RedWord";
                }
            }
            // Trim then Split turns the built text into names: "modifyBill,RedWord" gives two,
            // "modifyBill," gives one, and "" gives a single empty name that SetControlVisibled
            // skips.
            SetControlVisibled(Pack, controlName.Trim(',').Split(','), false);

        }

        //设置不可编辑
        public static void SetEditAuditBill(GoodsBillUI Pack,string[] arrControl = null)
        {
            // Buttons hidden whenever a bill is shown for audit; a repeated name just hides the
            // same control again.
            string[] buttonControl = {
									        "StockQtyInTime"//库存
										   ,"ShowHeadDetail"//查看明细
								        	 , "RIDiscount"//整单折扣
										   ,"btnSendMessage"//库存短信
								           ,"btnSendMessage1"//我要出货
									       ,"LoadDraft"//调入单据
									       ,"VaildataDraft"//新增草稿
									       ,"GridSelect"//批量选择
									       ,"ArlimitQuery"//销售信誉度
									       ,"LoadSendBill"//调入派送单
                                           ,"ChkAllStockExpain"//所有门店库存
                                           ,"LoadPriceProtect"//保价返利
										   ,"CaclPrice"//开窗改价
										   , "btnPosPrint" //门店POS打印
										   , "btnWeightUp" //称重上传
										   ,"btnIweightUp" //称重上传
										   ,"btnWeightUpHelpe"//电子称数据上传
										   , "LoadReceive"//调入领用单
										   ,"contrastMenu"//对比
										   , "ImportBill"//调入单据
										   ,"HistoryOrder"//历史订单
										   ,"buypriceAnalysis"//购货分析

                                        ,"Contrast"//对比历史订单
	                                    , "HistoryOrder"//历史订单
										,"VkInof"//修改明细
	                                    , "HisSaleInof"//修改明细
	                                    , "RepairHis"//修改明细

                                        ,"LoadIntPriceBill" //调入一口价单据
                                        , "TryPost" //试发货
	                                    , "HisSaleInof"//修改明细
                                        , "QueryCost"//查询成本

	                                    , "HistoryBj"//历史报价
	                                    , "VirtualKcXj"//选择对照商品
                                        ,"ChangeConfig"//门临时出样切换
                                        , "auditBill" //快速审核
                                        , "LoadProduceModel" //调入生产模型
                                        , "LoadQuoteAskBill" //调入询报价单 
                                        , "TotherDropDown" //下拉菜单
                                        , "btnBillCustom" //自定义打印
                                        , "Import" //导入 
                                        , "PromoBtn" //促销按钮 
                                        , "PromoCloseBtn" //促销按钮 

        };
            // Entry controls hidden unless the page has "isallchange" = 1.
            string[] formControl = { "Discount" //折扣
										  ,"PriceType"//
										  ,"VipInput"
								          ,"CouponInput"//优惠券输入
										  ,"UserCodeOrFullName"
								        ,"QueryFilter"
								         ,"QueryPtype"
								          ,"btnInputMoney"
								          ,"LoadBuyBill"//调入购货单
									      ,"LoadSaleBill"//调入销售单
									      ,"LoadOrder"//查订单
										  ,"LoadAuditBill"//单据审核
                                          ,"LoadBill"//调出加工单
        };

            // In full-change mode these entry controls stay as they are, while the buttons below
            // are still hidden.
            if (Pack.Form.PageParams.GetValue<int>("isallchange", 0) != 1)
            {
                SetControlVisibled(Pack, formControl, false);
            }
            // arrControl may be null; SetControlVisibled then does nothing.
            SetControlVisibled(Pack, buttonControl, false);
            SetControlVisibled(Pack, arrControl,false);
            IControl btnAddPrintCount = Pack.Form.FindControl<IControl>("btnAddPrintCount");
            // The print-count button is hidden for user ID "00001", when the full print count for
            // this bill type is 0 or less, or when the permission is missing.
            if (btnAddPrintCount != null && (UserInfo.UserID == "00001" || UserConfig.BillFullPrintCount(Pack.BillType) <= 0 || !CarpaClient.Limit.LIMIT_BILL_ADDPRINTCOUNT))
                btnAddPrintCount.IsVisible = false;
            if (Pack.Employee != null)
            {
                // Initial focus goes to the partner selector for bill type codes in havingBType's
                // list and to the employee selector otherwise.
                Pack.Form.ActiveControl = havingBType(Pack.BillTypeEdit.Value.ToString()) ? "Btype" : "Employee";
            }
            //显示订单按钮只有销售报价单
            if (Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1 && AppUtils.CheckExists(Pack.BillType, BillType.SALE_QUOTE, BillType.PURCHASE_QUOTE))
            {
                // For quote bills in full-change mode, LoadOrder is shown again after the hiding
                // above.
                Pack.LoadOrder.IsVisible = true;
            }
        }

        public static bool havingBType(string billtype)
        {
            // True when the bill type code text is in this list; it only decides which control
            // gets initial focus.
            return AppUtils.CheckExists(billtype, "184,300,313,11,12,45,46,160,139,140,142,143,141,185,301,34,6,161,126,144,146,147,145,87,71,88,72,148,150,149,151,165,166,167,168,169,170,171,172,162,163,201,202,183,36,93,84,85,4,66,189,190");
        }
        // 刷新不可用
        public static void refreshVisible(GoodsBillUI Pack, ServerContext ServerContext, Form form, string[] arrControl = null)
        {
            //快速审核
            if (form.PageParams.GetValue<string>("ModifyAuditBill") == "1")
            {
                // A quick-audit page hides the audit-mode controls plus RedWord, modifyBill and
                // btnPerformance, whatever hdnGridReadOnly says.
                SetEditAuditBill(Pack, null);
                SetControlVisibled(Pack, new string[] { "RedWord", "modifyBill", "btnPerformance" }, false);
            }
            else
            {
                HiddenField hdnGridReadOnly = form.FindControl<HiddenField>("hdnGridReadOnly");
                HiddenField ifyearbill = form.FindControl<HiddenField>("ifyearbill");
                IControl btnAddPrintCount = form.FindControl<IControl>("btnAddPrintCount");
                // An unsaved bill, whose BillnumberId is missing or "-1", has no print count to
                // add to.
                if (btnAddPrintCount != null && form.PageParams.GetValue<string>("BillnumberId", "-1") == "-1")
                    btnAddPrintCount.IsVisible = false;
                // A form without hdnGridReadOnly gets no further visibility changes.
                if (hdnGridReadOnly == null)
                    return;
                if (hdnGridReadOnly.Value.ToString() == "1")
                {
                    // The literal text "null" is assigned as the active control name.
                    form.ActiveControl = "null";
                    SetEditAuditBill(Pack,null);
                    //根据Arrcontrols做允许显示或者隐藏;
                    SetControlVisibled(Pack, arrControl, false);
                    // Red-word and modify visibility are decided before SetSpecialAudit, which may
                    // only show the audit buttons again.
                    SetModifyAndRedWord(Pack, ServerContext, ifyearbill);
                    SetSpecialAudit(Pack, ServerContext);
                }
                else
                {
                    SetControlVisibled(Pack, new string[] { "RedWord", "modifyBill" }, false);
                }
            }
        }

        //特殊审核人权限
        public static void SetSpecialAudit(GoodsBillUI Pack, ServerContext ServerContext)
        {
            // Only ever shows a button; visibility set earlier by setAuditValue or refreshAudit
            // stays unless this user is a special auditor.
            if ((Pack.AuditValue == 0 || Pack.AuditValue == 1) && Convert.ToBoolean(ServerContext["SpecialAuditor"]))
            {
                if (Pack.AuditValue == 0)
                {
                    Pack.AuditBill.IsVisible = true;
                }
                else
                {
                    Pack.AuditBillProcess.IsVisible = true;
                }
            }
        }

        //打印记录
        public static void dobtnPrintRecord(GoodsBillUI Pack) {
            // Does nothing when the bill assistant panel is hidden.
            if (Pack.BillAssistant.IsVisible == false) return;

            string id = Pack.BillNumberId.Value.ToString();
            // An unsaved bill ("-1") has no print history; UIUtils.CheckError receives that
            // condition and message.
            UIUtils.CheckError(id == "-1", "新开单状态下，无法查询打印记录！");

            // The modal receives the bill id and bill type code text through its PageParams.
            PageAction printModal = ObjectFactory.Create<PageAction>(typeof(PrintRecordAction));
            printModal.PageParams.Add("billnumberid", id);
            printModal.PageParams.Add("billtype", Pack.BillTypeEdit.Value.ToString());
            printModal.ExecuteModal();
        }

        //审核状态下 编辑框不可编辑
        public static void refreshAudit(GoodsBillUI Pack)
        {
            ((System.Windows.Controls.Control)Pack.VaildataSave ?? new Button()).IsEnabled = Pack.AuditValue != 0;
            // _auditFlag, set by SetAuditingFlag, means the bill is shown for audit or opened
            // modally. Grids switch to modify-only, and the `?? new ...` targets let absent
            // buttons be set without null checks. The save button shows only when the bill type
            // has the pass permission.
            if (Pack._auditFlag)//_auditFlag是否只读审核    
            {
                doSetGridEnabled(Pack, Pack.Grid, false);
                doSetGridEnabled(Pack, Pack.GridOut, false);
                doSetGridEnabled(Pack, Pack.GridIn, false);
                doSetGridEnabled(Pack, Pack.GridCombination, false);
                DoSetSharefeebill(Pack, false);
                (Pack.VaildataSave ?? new Button()).IsVisible = ClientBillUtils.GetVchPassLimit((int)Pack.BillType);
                (Pack.LoadOrder ?? new Button()).IsVisible = false;

                ((System.Windows.Controls.Control)Pack.LoadAuditBill ?? new Button()).IsEnabled = Pack._auditFlag;
                ((System.Windows.Controls.Control)Pack.LoadDraft ?? new Button()).IsEnabled = Pack._auditFlag;
                ((System.Windows.Controls.Control)Pack.btnSendMessage ?? new MenuItem()).IsEnabled = Pack._auditFlag;
                ((System.Windows.Controls.Control)Pack.btnSendMessage1 ?? new MenuItem()).IsEnabled = Pack._auditFlag;
                ((System.Windows.Controls.Control)Pack.Form.FindControl<Button>("CaclPrice") ?? new Button()).IsEnabled = Pack._auditFlag;

                // btnClose: on a page opened from history it is enabled for audit values 0 and 1;
                // otherwise it follows !_auditFlag.
                string isHistory = Pack.hdnGridReadOnly.Value.ToString();
                //21585 从历史单据列表打开单据页面时,再审核不让打印
                if (isHistory == "1")
                {
                    if (Pack.AuditValue == 0 || Pack.AuditValue == 1)
                    {
                        ((System.Windows.Controls.Control)Pack.btnClose ?? new Button()).IsEnabled = true;
                    }
                }
                else
                {
                    ((System.Windows.Controls.Control)Pack.btnClose ?? new Button()).IsEnabled = !Pack._auditFlag;
                }
                ((System.Windows.Controls.Control)Pack.btnBalance ?? new Button()).IsEnabled = Pack._auditFlag;
            }
            // Editable bills re-enable all grids, share-fee grids and the custom field panel.
            if (!Pack._auditFlag)
            {
                doSetGridEnabled(Pack, Pack.Grid, true);
                doSetGridEnabled(Pack, Pack.GridOut, true);
                doSetGridEnabled(Pack, Pack.GridIn, true);
                doSetGridEnabled(Pack, Pack.GridCombination, true);
                DoSetSharefeebill(Pack, true);

                if (Pack.Form.FindControl<VPanel>("pnlList") != null)
                    Pack.Form.FindControl<VPanel>("pnlList").IsEnabled = true;
            }
            // Same visibility rule as setAuditValue, reapplied after the audit value may have
            // changed.
            Pack.AuditBill.IsVisible = Pack.AuditValue == 0 || Pack.AuditValue == 1 ? UserInfo.UserID != "00001" : false;
            Pack.AuditBillProcess.IsVisible = Pack.AuditValue == -1  ? UserInfo.UserID != "00001" : false;
            // Whatever the branches above set, btnClose ends up enabled exactly when it is
            // visible.
            Pack.btnClose.IsEnabled = Pack.btnClose.IsVisible;
            // On a modal form whose bill type lacks the draft edit permission, every existing grid
            // is made fully read-only on top of the settings above.
            if (!ClientBillUtils.GetDraftEditLimit((int)Pack.BillType) && Pack.Form.PageParams.GetValue<string>("ismodalform") == "1")
            {
                if (Pack.Grid != null) Pack.Grid.IsReadOnly = true;
                if (Pack.GridIn != null) Pack.GridIn.IsReadOnly = true;
                if (Pack.GridOut != null) Pack.GridOut.IsReadOnly = true;
                if (Pack.GridCombination != null) Pack.GridCombination.IsReadOnly = true;
            }       
        }
        //设置分摊单明细是否可编辑
        public static void DoSetSharefeebill(GoodsBillUI Pack, bool enabled)
        {
            // Acts only on the two share-fee bill types; all others are left unchanged.
            if (Pack.BillType == BillType.SHAREFEEBILL || Pack.BillType == BillType.SHAREFEEBILL_RSCOST)
            {
                doSetGridEnabled(Pack, Pack.GridFy, enabled);
                doSetGridEnabled(Pack, Pack.GridRI, enabled);
                ((System.Windows.Controls.Control)Pack.btnAmortize ?? new Button()).IsEnabled = enabled;
                ((System.Windows.Controls.Control)Pack.btnSelectExpense ?? new Button()).IsEnabled = enabled;
                ((System.Windows.Controls.Control)Pack.btnSelectBuybill ?? new Button()).IsEnabled = enabled;
            }
            
        }

        /// <summary>
        /// 表格编辑性
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="grid"></param>
        /// <param name="enabled"></param>
        public static void doSetGridEnabled(GoodsBillUI Pack, DataGrid grid, bool enabled)
        {
            // Null grids are ignored so callers can pass every possible grid.
            if (grid == null)
                return;
            DataGridColumnCollection columns = grid.Columns;
            // The grid is never made read-only here; locking comes from IsModifyOnly and
            // per-column flags instead.
            grid.IsReadOnly = false;
            // With enabled false, existing rows can still be changed through enabled cells, but
            // row insert and delete are blocked and the delete column is hidden.
            grid.IsModifyOnly = !enabled;
            // 修改了锁明细不能插入行和删除行的BUG
            for (int i = 0, count = columns.Count; i < count; i++)
            {
                Column column = columns[i];
                string dataField = column.DataField;
                // The row delete column is shown only when editing is enabled.
                if (column is RowDeleteColumn)
                {
                    column.IsVisible = enabled;
                    column.DesignVisible = enabled;
                }
                else if ((dataField == "ktypeid" || dataField == "ktypeid2")
                    && AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), Convert.ToString(Pack.Form.ServerContext["MultKtypeBills"])))
                {
                    // Stock columns on multi-stock bill types also need IfUseMulKtype in the
                    // server context, which must be a bool.
                    column.IsEnabled = enabled && (bool)Pack.Form.ServerContext["IfUseMulKtype"];
                }
                else if (!AppUtils.CheckExists(dataField, "serialsel,serial,mqty"))
                {
                    // Every column except serialsel, serial and mqty follows the enabled flag;
                    // serialsel is never changed here.
                    column.IsEnabled = enabled;
                }
                else if (dataField == "mqty")//74851 , 92450 90009输入序列号时不是输入的数量，选择了序列号序列号数量
                {
                    // mqty is fully enabled when noGoodsNumeberSelect holds for the grid.
                    // Otherwise only its read-only flag follows, except on PURCHASE_QUOTE_ASK,
                    // where it is left alone.
                    if (Pack.noGoodsNumeberSelect(grid))
                    {
                        column.IsEnabled = enabled;
                        continue;
                    }
                    if (Pack.BillType != BillType.PURCHASE_QUOTE_ASK)//91766 维修接单上批号数量应该可以录入
                        column.IsReadOnly = !enabled;
                }
                else if (dataField == "serial" && AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "149,151,148,150"))
                {
                    column.IsEnabled = enabled;
                }
                // On SALE bills the price and amount columns end up enabled only when the
                // cost-sale box is unchecked, overriding the value set above; IsChecked must not
                // be null.
                if (Pack.BillType == BillType.SALE)
                {
                    if (AppUtils.CheckExists(dataField,"curmsaleprice,nsaletotal,nsaleprice,discount,curmdiscountprice,curmtaxprice,ntaxmoney,ntaxtotal,ntotal")) {
                        column.IsEnabled = !(bool)Pack.costSaleCheck.IsChecked ;
                    }
                }
            }
        }

        /// <summary>
        /// 批量文本框编辑性
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="controls"></param>
        /// <param name="enabled"></param>
        public static void BatchEnabled(GoodsBillUI Pack, IControl[] controls, bool enabled)
        {
            // Null entries in the array are skipped.
            foreach (IControl ctl in controls.Where(item => null != item))
            {
                if (ctl is ITextEditControl)
                {
                    // Numeric editors are toggled with IsEnabled rather than IsReadOnly, as the
                    // existing note explains.
                    if (ctl is NumberEdit)
                    {//单据上的数值编辑控件不可设置IsReadOnly属性 否则抛出异常
                        ctl.IsEnabled = enabled;
                    }
                    else
                    {
                        //60970 如果单据的操作员不是系统管理员 并且该客户配了使用操作员管理功能，则操作员不让改
                        if (ctl.Name == "Employee" && Pack.UserConfigHash.GetValue<string>("billeditemployee") == "1" && Pack.UserConfigHash.GetValue<string>("userid") != "00001")
                        {
                            // The employee field keeps its current state when "billeditemployee"
                            // is "1" and the user ID is not "00001".
                            continue;
                        }

                        //43003 单据的号不能修改 如果该客户是随机生编单换号，并且不是系统管理员，则票号不让改                    
                        if (ctl.Name == "BillCode" && Pack.UserConfigHash.GetValue<string>("nobillcode") == "1")
                        {
                            // The bill code keeps its current state when "nobillcode" is "1".
                            continue;
                        }

                        //修改单据日期权限控制
                        if (ctl.Name == "BillDate" && !CarpaClient.Limit.LIMIT_UPDATE_BILLDATE)
                        {
                            (ctl as DateEdit).IsReadOnly = true;
                            // Without the date-edit permission, the bill date is forced read-only
                            // even when enabling.
                            continue;
                        }
                        (ctl as ITextEditControl).IsReadOnly = !enabled;
                    }
                }
                else
                    ctl.IsEnabled = enabled;
            }

            //23990 信用控制里的自定义项设置了不可录入，单据上的也应该不可录入
            if (Pack.Form.FindControl<VPanel>("pnlList") != null)
                CostomFieldUtils.SetCustomFiledIsEnabled(Pack.Form, Pack.Form.FindControl<VPanel>("pnlList"), enabled, 20);
        }

        /// <summary>
        /// 判断是否是出样类型
        /// </summary>
        /// <param name="Pack"></param>
        /// <returns></returns>     
        public static int BillindexType(GoodsBillUI Pack)
        {
            // Returns 0 for these three bill types and 2 for all others; no other value is
            // produced.
            BillType[] OUT = { BillType.SHOP_STOCKOUT, BillType.OTHER_OUT, BillType.OTHER_INBILL };
            foreach (BillType type in OUT)
            {
                if (Pack.BillType == type)
                    return 0;
            }
            return 2;
        }

        public static void dobtnBillLog(GoodsBillUI Pack)
        {
            // Does nothing when the bill assistant panel is hidden; a null bill id is passed as an
            // empty string.
            if (Pack.BillAssistant.IsVisible == false) return;
            new CarpaClient.QP.Stat.StatUtils().GetBillLog((Pack.BillNumberId.Value ?? "").ToString(),(int)Pack.BillType);
        }
        public static void doSendMessage(GoodsBillUI Pack)
        {
            //保存自定义数据
            PageAction sendModal = ObjectFactory.Create<PageAction>(typeof(SendBillAction), Pack.Form.SaveData(true,true),Pack.Form.Title);
            //打开
            sendModal.ExecuteModal();
        }
        /// <summary>
        ///  调入草稿数据的时候设置是否币种是否可选
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="result"></param>
        public static void SetCurrecyIsEnabledByLoadDraft(GoodsBillUI Pack, IHashObject result, bool isGoodsBill) {
            // Currency handling applies only when foreign currency is turned on.
            if (!SysData.IsForeignCurrency) return;
            //14050修改了需求，如果老客户，以前用的是外币收款，从历史单据调入草稿之后，继续使用外币收款
            if (result.GetValue<string>("nid") == "34" || !string.IsNullOrEmpty(result.GetValue<string>("vipcardno"))) //如果是【销售收款单】 币种应该不可选
            {
                if (Pack.Currency != null)
                {
                    Pack.Currency.IsEnabled = false;
                }
            }        
            // Missing details become an empty list, so the function returns before the checks
            // below.
            IList details = result.GetValue<IList>("details") ;
            if (details == null)
            {
                details = new HashObjectList();
            }
            IList list = details;
            // The pay-type check is reached only when there is at least one detail row.
            if (list == null || list.Count == 0) return;
            //89593 在明细信息中含有 【销售收款】支付类的表体信息 则 币种不能编辑
            if (Pack.Currency != null && result.GetValue<string>("paytype","") != string.Empty && result.GetValue<string>("paytype", "0") != "0" )
            {
                Pack.Currency.IsEnabled = false;
            }
            // Goods bills stop here; the detail scan applies only to other bills.
            if (isGoodsBill) return;
            foreach (IHashObject item in list)
            {
                // The scan stops at the first row without "nid"; a row with nid "34" disables the
                // currency, which must then exist since it is not null-checked.
                if (!item.ContainsKey("nid"))
                {
                    break;
                }
                if (item.GetValue<string>("nid","") == "34")//这种情况只针对的是购销存即【nid = 34 的情况】
                {
                    Pack.Currency.IsEnabled = false;
                    break;
                }
            }
        }
        /// <summary>
        /// 设置单据是否只读和审核状态，比如已经审核的销售单，只可以看不是不可编辑
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="returndata"></param>
        public static void SetAuditingFlag(GoodsBillUI Pack, IHashObject returndata)
        {
            // "ismodal" is optional and counts only when it equals 1.
            int ismodal = 0;
            if (returndata.ContainsKey("ismodal"))
                ismodal = Convert.ToInt16(returndata["ismodal"]);

            // "ifaudit" is required here; a missing value throws when ToString is called on null.
            Pack.AuditValue = Convert.ToInt32(returndata["ifaudit"].ToString().Trim());
            // Example: ifaudit "0" with no ismodal gives _auditFlag true and hdnGridReadOnly 1;
            // ifaudit "2" with ismodal 0 gives false and 0.
            Pack._auditFlag = (Pack.AuditValue == 1 || Pack.AuditValue == 0) || ismodal == 1;
            // A modal form whose bill type lacks the draft edit permission is then forced
            // read-only regardless of the audit value.
            Pack.hdnGridReadOnly.Value = (Pack.AuditValue == 1 || Pack.AuditValue == 0 || ismodal == 1) ? 1 : 0;

            //26075 主窗口打开单据页面的处理，用modeform为1 标识是调出或引入的窗口，否则是后台返回
            if (Pack.Form.PageParams.GetValue<string>("ismodalform") == "1" && !ClientBillUtils.GetDraftEditLimit((int)Pack.BillType))
                Pack.hdnGridReadOnly.Value = 1;
        }
        public static void doLoadAuditBill(GoodsBillUI Pack)
        {
            // Collects the header context the audit-bill picker needs; Subsite and Employee must
            // exist, while SubsiteIn may be missing and is sent as "".
            Form form = Pack.Form;
            object DateSource = Pack.Form.DataSource;
            object billtype = Pack.BillTypeEdit.Value;
            object stypeid = Pack.Subsite.Value;
            object rstypeids = Pack.SubsiteIn == null ? "" : Pack.SubsiteIn.Value;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectAuditBillAction));
            HashObject param = new HashObject();
            param.Add("billType", billtype);
            param.Add("stypeid", stypeid);
            param.Add("etypeid", Pack.Employee.Value);
            param.Add("efullname", Pack.Employee.Text);
            if (Pack.BillType == BillType.USE_STOCK)
            {
                param.Add("chargeofftype", Pack.ChargeOffType.Value);
            }
            if (Pack.BillType == BillType.FACTURE_RSALE || Pack.BillType == BillType.FACTURE_PURCHASE)
            {
                param.Add("frombilltype", ((IHashObject)DateSource).GetValue<string>("frombilltype", ""));
                param.Add("frombillname", ((IHashObject)DateSource).GetValue<string>("frombillname", ""));
            }
            param.Add("stypeid2", rstypeids);
            if (Pack.Currency != null)
            {
                // A missing hdnGridReadOnly or one without a value counts as editable.
                bool isNotReadonly = Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null ? true : Pack.hdnGridReadOnly.Value.ToString() != "1";
                param.Add("cid", Pack.Currency.Value );//如果单据存在外币则传供应商、客户账中的外币币种
                param.Add("fullname", Pack.Currency.Text);//如果单据存在外币则传供应商、客户账中的外币币种
                // Freeze bill types always lock the currency in the picker.
                if (Pack.BillType == BillType.FREEZE_CHARGE_OFF || Pack.BillType == BillType.FREEZE_CHARGE_OFF_SALE
                    || Pack.BillType == BillType.BACK_FREEZE_CHARGE_OFF || Pack.BillType == BillType.BACK_FREEZE_CHARGE_OFF_SALE)
                {//货款冻结、退货冻结、冻结返还、回退冻结金额 希望控制与金额和限额一致
                    param.Add("cidisreadonly", "1");
                }
                else
                {
                    // Otherwise the currency is locked when the currency editor is read-only on an
                    // editable page, or when foreign currency is off.
                    param.Add("cidisreadonly", ((Pack.Currency.IsReadOnly && isNotReadonly) || !SysData.IsForeignCurrency) ? "1" : "0");
                }
            }
            else
                param.Add("cidnotexist", "1");

            //初始化单据新加标识
            if (form.Action.PageParams.ContainsKey("isini"))
            {
                param.Add("isini", form.Action.PageParams["isini"]);
            }
            // Parameters are copied into the action before it is run, since the modal reads them
            // when it opens.
            param.CopyTo(action.PageParams);
            action.ExecuteModal();
            return;
        }
        //调入草稿生成单据
        public static void doLoadbillData(GoodsBillUI Pack, IHashObject loadBill)
        {
            // A null bill goes to UIUtils.CheckError first; the null check on the rate line below
            // covers the case where that call returns.
            UIUtils.CheckError(loadBill == null, "没有找到单据");
            // Custom field values are bound from the same hash before it becomes the form's data
            // source.
            CostomFieldUtils.BindCoustomFieldValues(Pack.Form, Pack.Form.FindControl<VPanel>("pnlList"), loadBill, 20);

            // A missing or unreadable rate is read as 1 before ToExchangeRate is applied.
            if (loadBill != null && loadBill.ContainsKey("rate")) loadBill["rate"] = loadBill.GetValue<decimal>("rate", 1.0000000000M).ToExchangeRate();
            Pack.Form.DataSource = loadBill;
        }
        //查看申请单显示控制
        public static bool ListContains(string list, string str)
        {
            // An empty or null list contains nothing.
            if (string.IsNullOrEmpty(list))
                return false;
            //查询是否包含 
            string[] listArr = list.Split(',');
            // Matches whole elements only: ListContains("11,12", "1") is false and
            // ListContains("11,12", "12") is true.
            return Array.IndexOf(listArr, str) >= 0;
        }
        /// <summary>
        /// 26172 因为在hemaDataGrid中只对有总计字段的列进行了监听，所以必须在这里进行监听。
        /// </summary>
        /// <param name="grids"></param>
        public static void RegisterEventSummaryLoading(DataGrid[] grids)
        {
            // Null grids are skipped; calling this twice on a grid would attach the handler twice.
            foreach (DataGrid grid in grids)
            {
                if (grid == null)
                    continue;
                // The handler replaces the totals the grid computed with sums of rounded row
                // values.
                grid.SummaryLoading += OnSummaryLoading;
            }
        }

        private static void OnSummaryLoading(object sender, DataGridSummaryEventArgs e)
        {
            // With no row data the grid's own totals are kept.
            if (e.Data == null)
                return;
            IList<String> datafields = e.DataFields;
            foreach (string key in e.DataFields)
            {
                // Only fields the grid already totals, and only number columns, are recomputed.
                if (!e.SummaryValues.ContainsKey(key)) continue;
                Column column = (sender as DataGrid).FindColumn(key);
                if (!(column is NumberColumn))
                    continue;
                if (Array.IndexOf(datafields.ToArray(), key) < 0)
                    continue;

                decimal i = 0;
                foreach (IHashObject data in e.Data)
                {
                    if (!data.ContainsKey(key))
                        continue;
                    // Digits come from DecimalDigits when positive, otherwise from DecimalScale.
                    var decimals = (column as NumberColumn).DecimalDigits <= 0 ? (column as NumberColumn).DecimalScale : (column as NumberColumn).DecimalDigits;
                    decimal dec = 0;
                    // Values that do not parse as decimal are skipped. Rounding happens per row
                    // before adding: rows 1.004 and 2.004 at 2 digits give 1.00 + 2.00 = 3.00,
                    // while rounding the raw sum 3.008 would give 3.01.
                    if (decimal.TryParse(data.GetValue<string>(key, "0"), out dec))
                    {
                        i += dec.roundTo(decimals); // 26196 针对明细行有累加求和的结果 统一进行四舍五入后求和
                    }
                }
                // The recomputed sum overwrites the value in the event's summary table for this
                // field.
                e.SummaryValues[key] = i;
            }

        }

        /// <summary>
        /// 检测服务类商品程序配置项: 服务类商品选择显示 1显示 2 不显示   默认1 
        /// </summary>
        /// <returns></returns>
        public static bool isShowServiceGoods(BillType billtype)
        {
            // True when the bill type code is in this list; a code listed twice has no extra
            // effect.
            int[] Bcodes = new int[] { 300, 301, 313, 184, 185, 204, 305, 215, 11, 12, 45, 46, 313, 34, 6, 160, 161, 183, 162, 163 };
            return Bcodes.Contains((int)billtype);
        }

        /// <summary>
        /// 可当前单据的价格是否可以进行调整 即计算行的重新计算
        /// </summary>
        /// <returns></returns>
        public static bool canEditRateBill(BillType billtype)
        {
            // True when the bill type code is in this list.
            int[] Bcodes = new int[] { 4, 66, 189, 190, 185, 301, 34, 6, 161, 144, 146, 145, 147, 400, 401, 184, 305, 215, 300, 313, 11, 12, 45, 46, 160, 140, 142, 141, 143, 402, 403, 162, 163, 404, 405, 116, 115, 128, 129, 36, 158, 77, 93, 5, 10, 84, 85, 78, 159, 312, 310, 303, 423, 424, 426 };
            return Bcodes.Contains((int)billtype);
        }

        public static bool CanChangeCidCannotEditRateBill(BillType billtype)
        {
            // True only for the two staged foreign-currency bill types.
            IList<BillType> cids = new List<BillType>() { BillType.SALE_FOR_STAGE_FOREIGN, BillType.PURCHARSE_FOR_STAGE_FOREIGN};
            return cids.Contains(billtype);
        }

        //14:15 2011/1/7 vchwork.js配置部分的方法集
        #region

        /// <summary>
        /// 小项目货位的方法集
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="currentGrid"></param>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public static void GetGoodsOnlyCargo(GoodsBillUI pack, DataGrid currentGrid, IHashObject rowData, IHashObject selectedData)
        {
            // Bill types outside AuthorizeOnlyCargoBillType are left untouched.
            if (!AuthorizeOnlyCargoBillType(pack))
                return;

            // For these codes the cargo is first reset to 0 and an empty name. The rest runs only
            // when "wxpropertychange" is "1" and the current row's wxproperty is not "1"; with no
            // selected row, wxproperty counts as "1", so the method returns.
            if (AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "166,168,172"))//单据的微小特性为微小 则将单据的货位情况设为无货位 若是 微小型和小数型有下游使用则需要先修改123300中的微小特性为微小型
            {
                //给便于统一处理，因为设置了null数据库更新不了..
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = string.Empty;

                string wxproperty = string.Empty;
                if (currentGrid.SelectedRowData == null)
                    wxproperty = "1";
                else
                    wxproperty = currentGrid.SelectedRowData.GetValue<string>("wxproperty");

                //如果是微小修改导致微小特性变了，不需要查找存货货位关系 38632
                if (rowData.GetValue<String>("wxpropertychange") == "1" && wxproperty.Equals("1"))
                    return;
                else if (rowData.GetValue<String>("wxpropertychange") != "1")
                    return;
            }

            // && binds tighter than ||, so the "detailsin" grid check applies only to
            // ASSEMBLY_BILL; PURCHASE, RETURNED_PURCHASE and OUT_STORE qualify on any grid.
            if (((int)BillType.PURCHASE).ToString() == pack.BillTypeEdit.Value.ToString()
                || ((int)BillType.RETURNED_PURCHASE).ToString() == pack.BillTypeEdit.Value.ToString()
                || ((int)BillType.OUT_STORE).ToString() == pack.BillTypeEdit.Value.ToString()
                || ((int)BillType.ASSEMBLY_BILL).ToString() == pack.BillTypeEdit.Value.ToString() && currentGrid.DataField == "detailsin")
            {
                // For these types cargo is assigned only when cargo space management is on.
                if (!UserConfig.mngcargospace)//没选择客户端小项目货位的情况下的货位随仓库设置
                {
                    return;
                }

                //14:55 2010/12/24 增加：输入业务员，若上一行有仓库和货位则取上一行的
                if (currentGrid != null)
                {
                    // Walks upward from the row above the selection and copies stock and cargo
                    // from the nearest row that has both, then stops.
                    for (int i = currentGrid.SelectedRowIndex - 1; i > -1; i--)
                    {
                        IHashObject row = currentGrid.FindRowData(i);
                        if (row == null) continue;

                        // Both ids must be non-empty strings; a row with only a stock id is passed
                        // over.
                        if (!string.IsNullOrEmpty(row.GetValue<string>("ktypeid", string.Empty)) && !string.IsNullOrEmpty(row.GetValue<string>("cargoid", string.Empty)))
                        {
                            rowData["ktypeid"] = row["ktypeid"];
                            rowData["kfullname"] = row["kfullname"];
                            rowData["cargoid"] = row["cargoid"];
                            rowData["cargofullname"] = row["cargofullname"];
                            return;
                        }
                    }
                }

                // The lookup runs only when no earlier row supplied cargo; it still depends on the
                // "isExists..." flags in selectedData.
                doGetGoodsOnlyCargo(pack, rowData, selectedData, false);
            }
            else
            {
                // Other authorized types skip the previous-row copy and go straight to the lookup
                // when cargo space management is on.
                if (UserConfig.mngcargospace)//选择了客户端小项目货位的情况下的货位
                {
                    doGetGoodsOnlyCargo(pack, rowData, selectedData, false);
                }
            }
        }

        /// <summary>
        /// 通过单元格切换触发货位赋值
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="currentGrid"></param>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public static void GetGoodsOnlyCargoByChange(GoodsBillUI pack, DataGrid currentGrid, IHashObject rowData, IHashObject selectedData)
        {
            // Same gate and reset as GetGoodsOnlyCargo, but limited to two codes and without the
            // cargo space or previous-row steps.
            if (!AuthorizeOnlyCargoBillType(pack))
                return;

            //微小型时，单据货进货不查货位
            if (AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "166,172"))//单据的微小特性为微小 则将单据的货位情况设为无货位 若是 微小型和小数型有下游使用则需要先修改123300中的微小特性为微小型
            {
                //给便于统一处理，因为设置了null数据库更新不了..
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = string.Empty;

                string wxproperty = string.Empty;
                if (currentGrid.SelectedRowData == null)
                    wxproperty = "1";
                else
                    wxproperty = currentGrid.SelectedRowData.GetValue<string>("wxproperty");

                //如果是微小修改导致微小特性变了，不需要查找存货货位关系 38632
                if (rowData.GetValue<String>("wxpropertychange") == "1" && wxproperty.Equals("1"))
                    return;
                else if (rowData.GetValue<String>("wxpropertychange") != "1")
                    return;
            }

            // Whether a lookup happens depends on the "isExists..." flags in selectedData, which
            // default to true when absent.
            doGetGoodsOnlyCargo(pack, rowData, selectedData, false);
        }

        /// <summary>
        /// 判断该小项目是否已经存在货位
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="gridRowData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public static IHashObject ExistsCargoInfo(GoodsBillUI Pack, IHashObject gridRowData, IHashObject rowData)
        {
            //判断当前货位是否填充
            IHashObject ret = new HashObject();
            // Flags start true, so a flag not checked for this bill type still reports cargo as
            // present.
            bool isExistsCargo = true;
            bool isExistsOutCardo = true;
            bool isExistsInCardo = true;
            // A null row reports all three as absent, which makes doGetGoodsOnlyCargo look them
            // up.
            if (gridRowData == null)
            {
                isExistsCargo = false;
                isExistsOutCardo = false;
                isExistsInCardo = false;
            }
            else
            {
               
                // These five types track separate out and in cargo; all others use a single
                // cargoid.
                if (Pack.BillType == BillType.ASSEMBLY_VSALE || Pack.BillType == BillType.DISASSEMBLY_VSALE || Pack.BillType == BillType.DISASSEMBLY_BILL || Pack.BillType == BillType.DISMANTLING_BILL || Pack.BillType == BillType.FACTURE_VSALE)
                {
                    // A blank id or "0" counts as no cargo; an existing one is copied into
                    // rowData.
                    isExistsOutCardo = !string.IsNullOrWhiteSpace(gridRowData.GetValue<string>("outcargoid")) && gridRowData.GetValue<string>("outcargoid") != "0";
                    isExistsInCardo = !string.IsNullOrWhiteSpace(gridRowData.GetValue<string>("incargoid")) && gridRowData.GetValue<string>("incargoid") != "0";

                    if (isExistsOutCardo)
                    {
                        rowData["outcargoid"] = gridRowData.GetValue<string>("outcargoid");
                        rowData["cargofullnameout"] = gridRowData.GetValue<string>("cargofullnameout");
                    }

                    if (isExistsInCardo)
                    {
                        rowData["incargoid"] = gridRowData.GetValue<string>("incargoid");
                        rowData["cargofullnamein"] = gridRowData.GetValue<string>("cargofullnamein");
                    }
                }
                else
                {
                    // Single-cargo bill types: same rule applied to cargoid.
                    isExistsCargo = !string.IsNullOrWhiteSpace(gridRowData.GetValue<string>("cargoid")) && gridRowData.GetValue<string>("cargoid") != "0";
                    if (isExistsCargo)
                    {
                        rowData["cargoid"] = gridRowData.GetValue<string>("cargoid");
                        rowData["cargofullname"] = gridRowData.GetValue<string>("cargofullname");
                    }
                }

            }
            // Returned flags are the ones doGetGoodsOnlyCargo reads from selectedData.
            ret["isExistsCargo"] = isExistsCargo;
            ret["isExistsOutCardo"] = isExistsOutCardo;
            ret["isExistsInCardo"] = isExistsInCardo;

            return ret;
        }


        /// <summary>
        /// 小项目货位入口
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public static void doGetGoodsOnlyCargo(GoodsBillUI pack, IHashObject rowData, IHashObject selectedData, bool isCustomitem)
        {
            // The item id is sent only for custom-item lookups.
            string itemid = isCustomitem ? rowData.GetValue<string>("itemid") : string.Empty;
            IHashObject param = null;
            // In/out bill types look up out cargo against ktypeid and in cargo against ktypeid2.
            if (pack.BillType == BillType.ASSEMBLY_VSALE || pack.BillType == BillType.DISASSEMBLY_VSALE || pack.BillType == BillType.DISASSEMBLY_BILL || pack.BillType == BillType.DISMANTLING_BILL || pack.BillType == BillType.FACTURE_VSALE)
            {
                // A missing flag defaults to true, meaning already present, so no lookup is done.
                if (!selectedData.GetValue<bool>("isExistsOutCardo", true))
                {
                    param = GenerateGoodsOnlyCargoParam(selectedData.GetValue<string>("typeid"), rowData.GetValue<string>("ktypeid"), itemid);
                    GetOnlyCargoInfo(pack, param, rowData, 1);
                    //补偿一条赋值逻辑 
                    rowData["cargoid"] = rowData.GetValue<string>("outcargoid", "0");
                    // cargoid and cargofullname mirror the out cargo, with "0" when none was
                    // found.
                    rowData["cargofullname"] = rowData.GetValue<string>("cargofullnameout", "0");
                }

                if (!selectedData.GetValue<bool>("isExistsInCardo", true))
                {
                    param = GenerateGoodsOnlyCargoParam(selectedData.GetValue<string>("typeid"), rowData.GetValue<string>("ktypeid2"), itemid);
                    GetOnlyCargoInfo(pack, param, rowData, 2);
                    // After the in lookup the same mirror is applied, so cargoid still reflects
                    // the out cargo, not the in cargo.
                    rowData["cargoid"] = rowData.GetValue<string>("outcargoid", "0");
                    rowData["cargofullname"] = rowData.GetValue<string>("cargofullnameout", "0");
                }
            }
            else
            {
                // Single-cargo types look up only when cargo is absent.
                if (!selectedData.GetValue<bool>("isExistsCargo", true))
                {
                    param = GenerateGoodsOnlyCargoParam(selectedData.GetValue<string>("typeid"), rowData.GetValue<string>("ktypeid"), itemid);
                    GetOnlyCargoInfo(pack, param, rowData, 0);
                }
            }
        }

        /// <summary>
        /// 生成小项目货位入参
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <param name="ktypeid"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public static IHashObject GenerateGoodsOnlyCargoParam(string ptypeid, string ktypeid, string itemid)
        {
            // Builds the service request; ptypeid and ktypeid are always set, even when null.
            IHashObject param = new HashObject();
            param["ptypeid"] = ptypeid;
            param["ktypeid"] = ktypeid;
            // A blank item id is left out rather than sent as empty.
            if (!string.IsNullOrWhiteSpace(itemid)) param["itemid"] = itemid;
            return param;
        }


        /// <summary>
        /// 通过客户窗口货位入口
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="rowData"></param>
        public static void GetGoodsOnlyCargoWithItem(GoodsBillUI pack, IHashObject rowData)
        {
            // Used when an item is picked on the row; it needs the cargo gate, cargo space
            // management and a non-zero item id.
            if (!AuthorizeOnlyCargoBillType(pack))
                return;
            if (!UserConfig.mngcargospace || string.IsNullOrWhiteSpace(rowData.GetValue<string>("itemid")) || rowData.GetValue<string>("itemid","0") == "0")//没选择使用货位或者没选择小项目
                return;

            // The row is checked against itself, and the flags are copied into it so the lookup
            // below can read them from the same hash.
            IHashObject ret = ExistsCargoInfo(pack, rowData, rowData);
            ret.CopyTo(rowData);
            // true makes the request include the row's itemid.
            doGetGoodsOnlyCargo(pack, rowData, rowData, true);
        }


        //内部排序，走到这已经保证程序设置没设置过货位了
        private static void GetOnlyCargoInfo(GoodsBillUI pack, IHashObject param, IHashObject rowData, int inoutOrNormal)
        {

            //若没有仓库则不查找货位
            if (string.IsNullOrWhiteSpace(param.GetValue<string>("ktypeid")))
                return;
             
            // A blank stock id ends the method early, so rows without a stock keep their cargo
            // fields.
            IHashObject goodsOnlyCargo =null;
            // The three facture types use the facture lookup; all others use the general one.
            if (pack.BillType == BillType.FACTURE_VSALE|| pack.BillType == BillType.FACTURE_RSALE || pack.BillType == BillType.FACTURE_PURCHASE)
            {
                goodsOnlyCargo =  (pack.Form.Service as GoodsBillServiceProxy).GetFactGoodsOnlyCargo(param);
            }
            else
            {
                goodsOnlyCargo = (pack.Form.Service as GoodsBillServiceProxy).GetGoodsOnlyCargo(param);
            }
            // With no item-to-cargo match, the stock's default cargo is used; the result must not
            // be null.
            if (goodsOnlyCargo == null)
            {
                //取默认货位，开启小项目货位 但此小项目没有货位对应关系
                IHashObject rs = (pack.Form.Service as GoodsBillServiceProxy).GetDefaultCargo(param.GetValue<string>("ktypeid"));

                // Mode 0 writes cargoid, mode 1 outcargoid and mode 2 incargoid; any other mode
                // writes nothing.
                if (inoutOrNormal == 0)
                {
                    rowData["cargoid"] = rs.GetValue<string>("cargoid");
                    rowData["cargofullname"] = rs.GetValue<string>("cargofullname");
                }
                else if (inoutOrNormal == 1)
                {
                    rowData["outcargoid"] = rs.GetValue<string>("cargoid");
                    rowData["cargofullnameout"] = rs.GetValue<string>("cargofullname");
                }
                else if (inoutOrNormal == 2)
                {
                    rowData["incargoid"] = rs.GetValue<string>("cargoid");
                    rowData["cargofullnamein"] = rs.GetValue<string>("cargofullname");
                }

            }
            else
            {
                // A found match is written to the same fields chosen by mode.
                if (inoutOrNormal == 0)
                {
                    rowData["cargoid"] = goodsOnlyCargo.GetValue<string>("cargoid");
                    rowData["cargofullname"] = goodsOnlyCargo.GetValue<string>("cargofullname");
                }
                else if (inoutOrNormal == 1)
                {
                    rowData["outcargoid"] = goodsOnlyCargo.GetValue<string>("cargoid");
                    rowData["cargofullnameout"] = goodsOnlyCargo.GetValue<string>("cargofullname");
                }
                else if (inoutOrNormal == 2)
                {
                    rowData["incargoid"] = goodsOnlyCargo.GetValue<string>("cargoid");
                    rowData["cargofullnamein"] = goodsOnlyCargo.GetValue<string>("cargofullname");
                }
            }
        }

        /// <summary>
        /// 判断需要进行设置货位的单据
        /// </summary>
        /// <param name="pack"></param>
        /// <returns></returns>
        private static bool AuthorizeOnlyCargoBillType(GoodsBillUI pack)
        {
            // True when the bill type code text is in this list; a code listed twice has no extra
            // effect.
            return AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "420,421,422,418,419,420,305,215,300,11,12,45,46,313,160,139,140,142,301,34,6,161,126,144,146,17,21,187,188,201,202,306,9,14,16,166,168,172,183,163,162,400,401,402,403,405,404,88,72,71");
        }

        #endregion

        /// <summary>
        /// 17592 调入的单据可能包含二级部门，不为空的情况下需要将部门和职员赋进去
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="data"></param>
        public static void doGridEtypeDtypeInfo(GoodsBillUI pack, IHashObject data)
        {
            // Fills the row's department from the header for MODELS and FIXED_ASSETS_REPAIR bills
            // when the row has none; existing values are kept.
            if ((BillType.MODELS == pack.BillType || BillType.FIXED_ASSETS_REPAIR == pack.BillType)
                && pack.Department.Value != null && string.IsNullOrEmpty(data.GetValue<string>("dtypeid")))
            {
                data["dtypeid"] = pack.Department.Value;
                data["dfullname"] = pack.Department.Text;
            }
            // The employee is filled from the header only for MODELS bills, under the same rule.
            if (BillType.MODELS == pack.BillType
                && pack.Employee.Value != null && string.IsNullOrEmpty(data.GetValue<string>("etypeid")))
            {
                data["etypeid"] = pack.Employee.Value;
                data["efullname"] = pack.Employee.Text;
            }
        }

        #region 单据表格右键菜单
        /// <summary>
        /// 单据表格右键菜单
        /// </summary>
        /// <param name="_pack"></param>
        public void BindExtendMenu(GoodsBillUI _pack)
        {
            // Stores pack for the handlers and binds each grid that exists; the grid field ends up
            // holding the last one bound.
            pack = _pack;
            if (pack.Grid != null)
            {
                // Each grid must be an XWGrid; the `as` cast otherwise gives null and the event
                // subscription throws.
                grid = pack.Grid as XWGrid;
                BindMenu(grid);
            }
            if (pack.GridIn != null)
            {
                grid = pack.GridIn as XWGrid;
                BindMenu(grid);
            }
            if (pack.GridOut != null)
            {
                grid = pack.GridOut as XWGrid;
                BindMenu(grid);
            }
        }

        /// <summary>
        /// 绑定菜单
        /// </summary>
        /// <param name="grid"></param>
        private void BindMenu(XWGrid grid)
        {
            // Runs on every menu open, after the default items are loaded, so the decision
            // reflects the page state at that moment.
            grid.PopopMenuLoaded += delegate(object sender, XWGridPopopMenuEventArgs e)
            {
                //24269 因为只查看模式下只能看到插入一行同删除一行
                bool isReadonly = true;
                // Reading hdnGridReadOnly: empty text means editable, otherwise the value must
                // convert to an int, and 1 means read-only.
                if (pack.hdnGridReadOnly != null)
                {
                    if (pack.hdnGridReadOnly.Value is string)
                    {
                        if (string.IsNullOrEmpty((string)pack.hdnGridReadOnly.Value))
                            isReadonly = false;
                        else
                            isReadonly = Convert.ToInt32(pack.hdnGridReadOnly.Value) == 1;
                    }
                    else
                        isReadonly = Convert.ToInt32(pack.hdnGridReadOnly.Value) == 1;

                    // A read-only page returns here and leaves the menu exactly as loaded,
                    // including any default insert or delete items.
                    if (isReadonly) return;
                }
                // Otherwise the grid's own IsReadOnly decides; this is also the only check when
                // hdnGridReadOnly is missing.
                isReadonly = grid.IsReadOnly;

                if (!isReadonly)
                {
                    // A non-zero promotion rule id makes the menu read-only; the value must
                    // convert to an int.
                    HiddenField promoRuleId = (HiddenField)pack.Form.FindControl("PromoRuleId");
                    if (promoRuleId != null)
                    { if (promoRuleId.Value != null) if (Convert.ToInt32(promoRuleId.Value) != 0) isReadonly = true; }//促销单只读
                }


                MenuItem delMenu = null, insertMenu = null;
                // Default items are found by exact text; every item is assumed to be a MenuItem.
                foreach (object item in e.PopupMenu.Items)
                {
                    MenuItem menu = item as MenuItem;
                    if (menu.Text == "删除一行")
                    {
                        delMenu = menu;
                    }
                    if (menu.Text == "插入一行")
                    {
                        insertMenu = menu;
                    }
                }
                // Both defaults are removed first, so running the handler twice still leaves a
                // single pair.
                if (delMenu != null)//删除一行
                    e.PopupMenu.Items.Remove(delMenu);
                if (insertMenu != null)//插入一行
                    e.PopupMenu.Items.Remove(insertMenu);

                // New items are built each time and added only when the menu is editable.
                delMenu = new MenuItem();
                insertMenu = new MenuItem();
                delMenu.Text = "删除一行";
                delMenu.Click += (sender1, e1) =>
                {
                    // Deletes the row selected when the item is clicked, not when the menu opened.
                    grid.DeleteRow(grid.SelectedRowIndex);
                };


                insertMenu.Text = "插入一行";
                insertMenu.Click += (sender1, e1) =>
                {
                    // Inserts a blank row at the selected index and returns focus to the grid.
                    grid.InsertRowData(grid.SelectedRowIndex, new HashObject());
                    grid.Focus();
                };

                Form Form = grid.Form;
                if (grid.Form != null)
                {
                    // A missing newPosBill field counts as not a new POS bill; when it is "1" the
                    // row items are withheld.
                    HiddenField newPosBill = grid.Form.FindControl<HiddenField>("newPosBill") ?? new HiddenField();
                    if (((newPosBill.Value ?? string.Empty).ToString() == "1"))
                    {//新pos单据不显示行菜单
                        isReadonly = true;
                    }
                }
                // The row items are added only if nothing above marked the menu read-only.
                if (!isReadonly)
                {
                    e.PopupMenu.Items.Add(delMenu);
                    e.PopupMenu.Items.Add(insertMenu);
                }
            };
        }

        /// <summary>
        /// 绑定菜单
        /// </summary>
        /// <param name="pack"></param>
        public static void BindMenu(GoodsBillUI pack)
        {

            // Static form of BindExtendMenu: each handler reads the pack passed to this call
            // rather than an instance field.
            IList<XWGrid> grids = new List<XWGrid>();
            if (pack.Grid != null)
            {
                grids.Add(pack.Grid as XWGrid);
            }
            if (pack.GridIn != null)
            {
                grids.Add(pack.GridIn as XWGrid);
            }
            if (pack.GridOut != null)
            {
                grids.Add(pack.GridOut as XWGrid);
            }

            foreach (XWGrid grid in grids)
            {
                // Uses the same read-only rules, text matching and row actions as the instance
                // BindMenu.
                grid.PopopMenuLoaded += delegate(object sender, XWGridPopopMenuEventArgs e)
                {
                    //24269 因为只查看模式下只能看到插入一行同删除一行
                    bool isReadonly = true;
                    if (pack.hdnGridReadOnly != null)
                    {
                        if (pack.hdnGridReadOnly.Value is string)
                        {
                            if (string.IsNullOrEmpty((string)pack.hdnGridReadOnly.Value))
                                isReadonly = false;
                            else
                                isReadonly = Convert.ToInt32(pack.hdnGridReadOnly.Value) == 1;
                        }
                        else
                            isReadonly = Convert.ToInt32(pack.hdnGridReadOnly.Value) == 1;

                        if (isReadonly) return;
                    }
                    isReadonly =((DataGrid) grid).IsReadOnly;

                    if (!isReadonly)
                    {
                        HiddenField promoRuleId = (HiddenField)pack.Form.FindControl("PromoRuleId");
                        if (promoRuleId != null)
                        { if (promoRuleId.Value != null) if (Convert.ToInt32(promoRuleId.Value) != 0) isReadonly = true; }//促销单只读
                    }
                    MenuItem delMenu = null, insertMenu = null;
                    foreach (object item in e.PopupMenu.Items)
                    {
                        MenuItem menu = item as MenuItem;
                        if (menu.Text == "删除一行")
                        {
                            delMenu = menu;
                        }
                        if (menu.Text == "插入一行")
                        {
                            insertMenu = menu;
                        }
                    }
                    if (delMenu != null)//删除一行
                        e.PopupMenu.Items.Remove(delMenu);
                    if (insertMenu != null)//插入一行
                        e.PopupMenu.Items.Remove(insertMenu);

                    delMenu = new MenuItem();
                    insertMenu = new MenuItem();
                    delMenu.Text = "删除一行";
                    delMenu.Click += (sender1, e1) =>
                    {
                        grid.DeleteRow(grid.SelectedRowIndex);
                    };


                    insertMenu.Text = "插入一行";
                    insertMenu.Click += (sender1, e1) =>
                    {
                        grid.InsertRowData(grid.SelectedRowIndex, new HashObject());
                        grid.Focus();
                    };

                    Form Form = grid.Form;
                    if (grid.Form != null)
                    {
                        HiddenField newPosBill = grid.Form.FindControl<HiddenField>("newPosBill") ?? new HiddenField();
                        if (((newPosBill.Value ?? string.Empty).ToString() == "1"))
                        {//新pos单据不显示行菜单
                            isReadonly = true ;
                        }
                    }
                    if (!isReadonly)
                    {
                        e.PopupMenu.Items.Add(delMenu);
                        e.PopupMenu.Items.Add(insertMenu);
                    }
                };

            }
        }
        #endregion

        #region 读取单据后的显示
        /// <summary>
        /// 单价列按单价的小数位数显示.
        /// </summary>
        public static void SetPriceDigitFormat(GoodsBillUI Pack, IHashObject bill)
        {
            // Switches price columns to the "price" type on every existing grid; the bill argument
            // is not read.
            foreach (DataGrid grid in new DataGrid[] { Pack.Grid, Pack.GridIn, Pack.GridOut })
            {
                if (grid == null) continue;
                foreach (string name in new string[] { "price", "nsaleprice", "curmsaleprice", "curmdiscountprice", "curmtaxprice" })
                {
                    // Columns that are missing or not XWNumberColumn are skipped.
                    XWNumberColumn column = grid.FindColumn(name) as XWNumberColumn;
                    if (column != null)
                        column.TypeName = "price";
                }
            }
        }

        /// <summary>
        /// 读取的单据明细有备注时显示明细的备注列.
        /// </summary>
        public static void SetGoodsRemarkVisible(GoodsBillUI Pack, IHashObject bill)
        {
            // Acts on the main grid only, and only when both the comment column and the detail
            // list exist.
            if (Pack.Grid == null || bill == null) return;
            Column column = Pack.Grid.FindColumn("comment");
            IList details = bill.GetValue<IList>("details");
            if (column == null || details == null) return;
            // The column is shown at the first detail with a non-empty comment; it is never hidden
            // here.
            foreach (IHashObject detail in details)
            {
                if (detail != null && !string.IsNullOrEmpty(detail.GetValue<string>("comment", string.Empty)))
                {
                    column.IsVisible = true;
                    return;
                }
            }
        }
        #endregion
    }
}
