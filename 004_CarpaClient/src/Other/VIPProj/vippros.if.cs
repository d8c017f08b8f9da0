/*
 * Drives a bill page that records either a 服务项目充值 or a 次卡消费 bill against a member card, chosen by
 * the vchtype page parameter. DoFormLoading reads the bill type and open state and builds the grid
 * columns. IniForm then sets titles, permissions and event handlers, clears the form and, for an
 * existing bill, loads its header, detail and card. Products picked in the selector columns become
 * grid rows through AfterPtypeSelectorToRowData and LoadOnePtype, and column Change handlers
 * recompute amounts or remaining counts. A card found by SelectVipCondData is applied by
 * SetVipData, which also refreshes each row's counts. SaveData validates the bill, saves the
 * header and then the detail rows, and deletes the header again if the detail fails.
 */
using CarpaServer.Other.VIPProj.Proxy;
using CarpaClient.Vch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using GraspControls;
using BillOpenState = CarpaServer.Common.Proxy.BillOpenState;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other.VIPProj
{
    public class VIPProjAction : PageAction<VIPProjForm, VIPProjServiceProxy>
    {

        #region 声明变量

        //业务类型的AType （是否失效）
        private const string Crash_AType = "000010000300001";

        /// <summary>
        /// Set to true after SelectVipCondData finds a card directly by keyword. The next call to
        /// SelectVipCondData only resets it and returns, so a second trigger from the same entry
        /// does not run the lookup again. The key-down and read-card handlers clear it before they
        /// call the lookup.
        /// </summary>
        private bool _isEnter = false;
        /// <summary>
        /// "A" when PageParams has no vchcode (0) and "M" otherwise; set in SaveData and sent as
        /// dealmode.
        /// </summary>
        private string _strDealMode;
        /// <summary>
        /// Empty for a new bill. When it holds the fguid page parameter, LoadBillData fetches the
        /// existing bill instead of creating a new GUID.
        /// </summary>
        private string _fid;
        /// <summary>
        /// Sent as fguid with the header. It is a new GUID for a new bill, or the stored uniqueid
        /// after an existing bill is loaded.
        /// </summary>
        private string _fGuid;
        /// <summary>
        /// 0 for a new bill. Otherwise it holds the id used for the header query, and the header
        /// callback replaces it with the vchcode the server returns before the detail is requested.
        /// </summary>
        private int _vchcode;
        /// <summary>
        /// Snapshot of the card number, holder name and phone last written by SetVipData.
        /// OnLostFocusCardno puts the header fields back to these values when the user has typed
        /// over them without a new lookup.
        /// </summary>
        private string _fsCardno = string.Empty;
        private string _fsHolderName = string.Empty;
        private string _fscardTel = string.Empty;
        /// <summary>
        /// 当前单据的类型
        /// </summary>
        private VchType _vchType;
        /// <summary>
        /// 打开单据的类型BillOpenState【0:添加 ; 1:修改; 2:查看】
        /// </summary>
        public BillOpenState BillOpenState;

        /// <summary>
        /// Selector mode built in DoFormLoading from the ptype/ptypemult selector and assigned to
        /// both the code column and the full-name column, so the two columns open the same product
        /// search.
        /// </summary>
        private GraspControls.Tc.SelectorMode _ptypeMode;

        #endregion

        #region 构造
        public VIPProjAction(VIPProjForm form)
             : base(form)
        {

        }
        public VIPProjAction()
        {

        }

        /// <summary>
        /// Builds the page form from the gaml layout at this path.
        /// </summary>
        protected override VIPProjForm CreateForm()
        {
            return GamlReader.LoadForm<VIPProjForm>("Other/VIPProj/VIPProj.gaml");
        }
        #endregion

        #region 公共方法

        public override void Initialize()
        {
            // The base initialization runs before IniForm sets up the page.
            base.Initialize();
            IniForm();
        }
        /// <summary>
        /// Sets titles, handlers, permissions and defaults from _vchType and BillOpenState, which
        /// DoFormLoading reads from PageParams. Until DoFormLoading has run, both fields keep their
        /// default values and none of the type-specific branches match. The method ends by clearing
        /// the form and loading the bill identified by _fid.
        /// </summary>
        private void IniForm()
        {
         

            // Only the two handled bill types get a title, page caption and report name. Any other
            // type leaves these unchanged.
            if (_vchType == VchType.服务项目充值)
            {
                Form.Title = string.Format("服务项目充值【制单人：{0}】", UserInfo.UserName);
                Form.PageTitle.Text = "服务项目充值";
                Form.PrintReport.ReportName = "服务项目充值";
            }
            else if (_vchType == VchType.次卡消费)
            {
                Form.Title = string.Format("次卡消费【制单人：{0}】", UserInfo.UserName);
                Form.PageTitle.Text = "次卡消费";
                Form.PrintReport.ReportName = "次卡消费";
            }

            //放弃保存后打印
            Form.IsPrintPost.Value = 0;

            // A new bill takes its number from ServerContext and the login date as its bill date.
            // Any other open state reads the bill's guid and code from PageParams, and
            // LoadBillData then uses them to fill the page.
            if (BillOpenState == BillOpenState.Add)
            {
                _fid = string.Empty;
                _vchcode = 0;
                //获取单据号
                Form.BillNumber.Text = ServerContext["Number"].ToString();
                Form.BillDate.Text = UserInfo.LoginDate;
            }
            else
            {
                _fid = PageParams.GetValue<string>("fguid", string.Empty);
                _vchcode = PageParams.GetValue<int>("vchcode");
            }

            //加载注册事件
            RegisterModeEvent();

            // The popup handler adds Save and Print items, SelectionBeforeChanged removes
            // half-filled rows, and GetMasterData adds the operator name to the printed header.
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(grid_PopopMenuLoaded);
            Form.Grid.SelectionBeforeChanged += new EventHandler(Grid_SelectionBeforeChanged);
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(doGetReportMasterData);

            Form.ProjGatherTotal.DecimalScale = DitDefInfo.DitTotal; //金额跟随合计字段设置小数位

            // A 次卡消费 bill takes no payment, so the account and total fields are hidden. SaveData
            // sends an empty account and a total of 0 for this type.
            if (_vchType == VchType.次卡消费)
            {
                Form.ProjAtype.IsVisible = false;
                Form.ProjGatherTotal.IsVisible = false;
            }
            else
            {
                // A 服务项目充值 bill gets a default account limited by Crash_AType. SummaryChanged is
                // wired only here, so only this type copies the grid's amount sum into
                // ProjGatherTotal.
                string aType = Service.GetDefaultAtypeLimit(0, Crash_AType);

                AppUtilsClient.SetXWSelectorValue(Form.ProjAtype, aType);
                Form.ProjAtype.Subjecttype = 3;

                //充值行金额改变
                Form.Grid.SummaryChanged += new EventHandler(Grid_SummaryChanged);
            }
            ReportCommon.GridRowDeleted(Form.Grid);

            // An operator without the 查询 right under limit 441 has expression editing turned off
            // on the grid.
            if (!LimitUtils.Limit(441, OperatorLimit.查询))
            {
                Form.Grid.AllowExpression = false;     //禁用单价列方向键修改
            }
            //注册权限
            if (_vchType == VchType.服务项目充值)
            {
                // The limit number stored on the form depends on the bill type. Both types use the
                // 操作 limit type, and an unhandled type leaves the number unset.
                Form.limit.Value = 842;
            }
            else if (_vchType == VchType.次卡消费)
            {
                Form.limit.Value = 843;
            }
            Form.limittype.Value = OperatorLimit.操作;
            // When NotAllowEtype is on, only user "00000" may change the handler field; every
            // other user sees it read-only.
            if (SysCon.NotAllowEtype && UserInfo.UserID != "00000")
            {
                Form.ProjEtype.IsReadOnly = true;
            }
            //初始化Form数据
            this.ClearFormData();
            //装载单据数据
            this.LoadBillData("VipProjNdx");
        }


        /// <summary>
        /// 窗体装载事件
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Every later branch depends on these two values, including the branches in IniForm
            // and the column layout that InitColumns builds next.
            _vchType = (VchType)PageParams.GetValue<int>("vchtype");
            BillOpenState = (BillOpenState)PageParams.GetValue<int>("billopenstate");

            //加载表格字段
            InitColumns();

            //根据单据类型指定汇总项目
            //表格中选择框类型
            _ptypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            // Takes the memo, stock and wholesale-price units out of the mode, adds the unit unit,
            // and blanks KtypeId and BtypeId. UpdateTcMode later edits the same Units collection
            // through column.Mode.
            _ptypeMode.Units.Remove(GraspControls.Tc.SelectorUnit.备注);
            _ptypeMode.Units.Add(GraspControls.Tc.SelectorUnit.单位);
            _ptypeMode.Units.Remove(GraspControls.Tc.SelectorUnit.库存);
            _ptypeMode.Units.Remove(GraspControls.Tc.SelectorUnit.批发价);
            _ptypeMode.KtypeId = "";
            _ptypeMode.BtypeId = "";
            if (_vchType == VchType.次卡消费)
            {
                // A 次卡消费 search is limited with PTYPE_PROJ and passes the chosen card id as
                // FIND_Param2. A null or empty ProjCardID sends "-1" instead.
                _ptypeMode.Param["TC_FIND_TYPE"] = "PTYPE_PROJ";
                _ptypeMode.Param["FIND_Param2"] = Form.ProjCardID.Value == null || String.IsNullOrEmpty(Form.ProjCardID.Value.ToString()) ? "-1" : Form.ProjCardID.Value.ToString();

            }

            (Form.Grid.FindColumn(ColName.pusercode) as GraspXWSelectorColumn).Mode = _ptypeMode;
            (Form.Grid.FindColumn(ColName.pfullname) as GraspXWSelectorColumn).Mode = _ptypeMode;

            (Form.Grid.FindColumn(ColName.pusercode) as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            (Form.Grid.FindColumn(ColName.pfullname) as GraspXWSelectorColumn).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);

            //获取表格配置项
            if (_vchType == VchType.服务项目充值)
            {
                // The grid config id follows the bill type. InitProjStoreColmuns and
                // InitProjUseColumns set the same ids.
                Form.Grid.ConfigID = 1422;
            }
            else if (_vchType == VchType.次卡消费)
            {
                Form.Grid.ConfigID = 1423;
            }
        }

        /// <summary>
        /// 在选择行之前
        /// </summary>
        internal void Grid_SelectionBeforeChanged(object sender, EventArgs e)
        {
            // Runs before the selection moves to another row. A row that lacks either the product
            // code or the full name is deleted, so incomplete entries do not stay in the grid. A
            // missing or empty selected row is left alone.
            IHashObject obj = Form.Grid.SelectedRowData;
            if (obj == null || obj.Count == 0)
            {
                return;
            }
            //产品的编码和全名有一个为空就删除当前行
            string pCode = obj.GetValue<string>(ColName.pusercode);
            string pName = obj.GetValue<string>(ColName.pfullname);
            if (string.IsNullOrEmpty(pCode) || string.IsNullOrEmpty(pName))
            {
                Form.Grid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// 充值行合计改变事件
        /// </summary>
        internal void Grid_SummaryChanged(object sender, EventArgs e)
        {
            // TotalColumn sets SummaryKind.Sum, so this value is the sum of all row amounts. For
            // example, rows of 30 and 45 give a ProjGatherTotal of 75.
            Form.ProjGatherTotal.Text = Form.Grid.FindColumn(ColName.total).SummaryValue.ToString();
        }

        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // The shared PrintRunner fills the master data first. The operator name field is then
            // added on top, and a new HashObject is created if the runner left Data null.
            new CarpaClient.BillRunner.PrintRunner().DoGetReportMasterData(Form, e);
            e.AddMasterField("操作员", "operatorname", true);
            IHashObject data = e.Data ?? new HashObject();
            data["operatorname"] = UserInfo.UserName;
            e.Data = data;
        }

        #endregion

        #region 事件
        /// <summary>
        /// 注册选择事件
        /// </summary>
        private void RegisterModeEvent()
        {
            // Each hook is wired only when its column exists. The code and full-name selectors get
            // TcSearch for Enter presses and UpdateTcMode through selectorCollForTc; the kw
            // columns get only UpdateTcMode. SetVipData calls this method again for 次卡消费 bills.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, ColName.pusercode))
            {
                var factoryCode = Form.Grid.Columns[ColName.pusercode] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)factoryCode.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)factoryCode.Selector).selectorCollForTc += (isEnterPrice) => UpdateTcMode(factoryCode, isEnterPrice);
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, ColName.pfullname))
            {
                var factoryName = Form.Grid.Columns[ColName.pfullname] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)factoryName.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)factoryName.Selector).selectorCollForTc += (isEnterPrice) => UpdateTcMode(factoryName, isEnterPrice);
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, ColName.kwusercode))
            {
                var kwuserode = Form.Grid.Columns[ColName.kwusercode] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)kwuserode.Selector).selectorCollForTc += (isEnterPrice) => UpdateTcMode(kwuserode, isEnterPrice);
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, ColName.kwfullname))
            {
                var kwfullname = Form.Grid.Columns[ColName.kwfullname] as GraspXWSelectorColumn;
                ((CarpaClient.Tc.GraspSelector)kwfullname.Selector).selectorCollForTc += (isEnterPrice) => UpdateTcMode(kwfullname, isEnterPrice);
            }

        }

        /// <summary>
        /// 表格右键菜单加载
        /// </summary>
        internal void grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Save (F12) is inserted at menu position 10 and Print (F11) is appended at the end.
            // Each is added only when CheckContainsMenuItem does not already report it, so
            // reopening the menu does not add them again.
            PopupMenu menu = e.PopupMenu;
            MenuItem saveItem = new MenuItem() { Text = "保存数据", Shortcut = Shortcut.F12 };
            saveItem.Click += new EventHandler(DoSave);
            if (!ClientBillUtils.CheckContainsMenuItem(menu, saveItem))
            {
                menu.Items.Insert(10, saveItem);
            }
            MenuItem printItem = new MenuItem() { Text = "打印", Shortcut = Shortcut.F11 };
            printItem.Click += new EventHandler(menuItem_Click);
            if (!ClientBillUtils.CheckContainsMenuItem(menu, printItem))
            {
                menu.Items.Add(printItem);
            }
        }

        /// <summary>
        /// 右键菜单打印
        /// </summary>
        internal void menuItem_Click(object sender, EventArgs e)
        {
            // Goes through the print button's click, so printing from the menu takes the same path
            // as F11.
            Form.Print.DoClick();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化列
        /// </summary>
        private void InitColumns()
        {
            // The columns are rebuilt from scratch for the bill type. A type other than the two
            // handled ones gets only the business column that ReportCommon adds afterwards.
            Form.Grid.Columns.Clear();
            switch (_vchType)
            {
                case VchType.服务项目充值:
                    InitProjStoreColmuns();
                    break;
                case VchType.次卡消费:
                    InitProjUseColumns();
                    break;
            }
            ReportCommon.BusinessColumn(Form.Grid);//业务类型列
        }

        /// <summary>
        /// 服务项目单表格列
        /// </summary>
        private void InitProjStoreColmuns()
        {
         

            // Builds the 服务项目充值 grid: a hidden ptype id column, code and name selectors, unit,
            // prior count (new bills only), recharge count, price, amount, start and end dates,
            // and a memo. The Change handlers are attached after all Add calls because FindColumn
            // needs those columns to exist.
            Form.Grid.ConfigID = 1422;
            //1、行id
            Column tempColumn00 = new XWBaseInfoColumn()
            {
                TypeName = ColName.ptype,
                DataField = ColName.ptypeid,
                DisplayFields = "",
                DisableFields = ColName.pusercode + "," + ColName.pfullname,
                IsReadOnly = true,
                IsVisible = false,
                OnlyExpandVisible = true,
            };
            // The hidden base-info column holds ptypeid and lists the code and full-name fields as
            // its DisableFields.
            tempColumn00.Alias = "项目";
            Add(tempColumn00);
            //2、项目编号
            Add(SelectPtypeColumnUserCode("项目编号"));
            //3、项目简称
            Add(SelectPtypeColumnName("项目全名"));
            //4、项目单位
            Add(BillUNameColumn("单位", ColName.uname, true, true));
            //5、原有次数(销售单不要)
            if (BillOpenState == BillOpenState.Add)
            {
                // The read-only cancount column is added only when adding a bill. LoadOnePtype and
                // ChangeGridCanCount fill it from GetNowProjCount for the chosen card.
                Add(QtyColumn("原有次数", "cancount", true, true));
            }
            //6、充值次数
            GraspExpressionTextColumn qtycolumn = (GraspExpressionTextColumn)QtyColumn("充值次数", ColName.qty);
            // The recharge count is an integer from 0 to 99999, narrowing the ±1,000,000,000 range
            // that QtyColumn sets.
            qtycolumn.MinValue = 0;
            qtycolumn.MaxValue = 99999;
            qtycolumn.NumberType = NumberType.Int;
            Add(qtycolumn);
            //7、单价
            Add(PriceColumn());
            //8、金额
            Add(TotalColumn("充值金额"));
            //9、开始日期
            Add(HHColumn.DateColumn("开始日期", "begindate"));
            //10、结束日期
            Add(HHColumn.DateColumn("结束日期", "enddate"));
            //11、备注
            Add(HHColumn.MemoColumnWithLength("备注", ColName.comment, maxLength: 300));

            // Date edits go to DoDateChange. Qty, price and total edits go to DoDataChange, which
            // checks the amount limits and recalculates the row.
            Form.Grid.FindColumn(ColName.begindate).Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);
            Form.Grid.FindColumn(ColName.enddate).Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);
            Form.Grid.FindColumn(ColName.qty).Change += new EventHandler<ColumnChangeEventArgs>(DoDataChange);
            Form.Grid.FindColumn(ColName.price).Change += new EventHandler<ColumnChangeEventArgs>(DoDataChange);
            Form.Grid.FindColumn(ColName.total).Change += new EventHandler<ColumnChangeEventArgs>(DoDataChange);
        }
        /// <summary>
        /// 服务项目消费单列
        /// </summary>
        private void InitProjUseColumns()
        {
            // Builds the 次卡消费 grid, which has no price, amount or date columns. projcount shows
            // the uses available on the card, and Qty_balance shows projcount minus the consumed
            // qty; both are read-only.
            Form.Grid.ConfigID = 1423;
           
            Column tempColumn00 = new XWBaseInfoColumn()
            {
                TypeName = ColName.ptype,
                DataField = ColName.ptypeid,
                DisplayFields = "",
                DisableFields = ColName.pusercode + "," + ColName.pfullname,
                IsReadOnly = true,
                IsVisible = false,
                OnlyExpandVisible = true,
            };
            tempColumn00.Alias = "项目";
            Add(tempColumn00);
            //2、项目编号
            Add(SelectPtypeColumnUserCode("项目编号"));
            //3、项目简称
            Add(SelectPtypeColumnName("项目全名"));
            //4、项目单位
            Add(BillUNameColumn("单位", ColName.uname, true, true));
            //5、可用次数
            Add(QtyColumn("可用次数", "projcount", true, true));
            //6、次卡消费数量
            GraspExpressionTextColumn qtycolumn = (GraspExpressionTextColumn)QtyColumn("本次消费次数", ColName.qty);
            // The consumed count has the same integer range of 0 to 99999 as the recharge count.
            qtycolumn.MinValue = 0;
            qtycolumn.MaxValue = 99999;
            qtycolumn.NumberType = NumberType.Int;
            Add(qtycolumn);

            //7、剩余次数
            Add(QtyColumn("剩余次数", "Qty_balance", isReadOnly: true));
            // The memo is limited to 100 characters here, compared with 300 on the 服务项目充值 grid.
            Add(HHColumn.MemoColumnWithLength("备注", ColName.comment, maxLength: 100));

            // Only qty edits are handled on this grid; DoDataChange then recomputes Qty_balance.
            Form.Grid.FindColumn(ColName.qty).Change += new EventHandler<ColumnChangeEventArgs>(DoDataChange);

        }
        /// <summary>
        /// 选择项目编码列
        /// </summary>
        /// <returns></returns>
        private Column SelectPtypeColumnUserCode(string caption = "项目编号")
        {
            // ModeName is left empty because DoFormLoading assigns _ptypeMode to Mode after the
            // columns are built. Of the two selector columns, only this one sets AllowAddColumn.
            GraspXWSelectorColumn column = new GraspXWSelectorColumn();
            column.TypeName = ColName.ptype;
            column.ColumnName = ColName.pusercode;
            column.ModeName = "";
            column.Caption = caption;
            column.DataField = ColName.pusercode;
            column.Width = new DataGridLength(120);
            column.DisplayField = ColName.pusercode;
            column.AllowAddColumn = true;
            return column;
        }
        /// <summary>
        /// 选择项目全称列
        /// </summary>
        /// <returns></returns>
        private Column SelectPtypeColumnName(string caption = "项目全名")
        {
            GraspXWSelectorColumn column = new GraspXWSelectorColumn();
            column.TypeName = ColName.ptype;
            column.ColumnName = ColName.pfullname;
            // IsTabStop false makes the full-name column skip tab focus.
            column.IsTabStop = false;
            column.ModeName = "";
            column.Caption = caption;
            column.DataField = ColName.pfullname;
            column.Width = new DataGridLength(120);
            column.DisplayField = ColName.pfullname;
          
            return column;
        }

        private Column BillUNameColumn(string caption = "单位", string datafield = "uname", bool isVisible = true, bool isReadOnly = true)
        {
            // A plain text column, read-only and visible by default. LoadOnePtype fills uname from
            // the cached product's unit1.
            TextColumn column = new TextColumn()
            {
                Caption = caption,
                DataField = datafield,
                Width = new DataGridLength(120),
                MaxLength = 100,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible
            };
            return column;
        }
        /// <summary>
        /// 数量列
        /// </summary>
        private Column QtyColumn(string caption = "数量", string datafield = "qty", bool isVisible = true, bool isReadOnly = false)
        {
            // A summed numeric column bounded to ±1,000,000,000, with decimals from DitQty and
            // zero shown as an empty cell. The count columns narrow this range after creating it.
            GraspExpressionTextColumn column = new GraspExpressionTextColumn()
            {
                Caption = caption,
                DataField = datafield,
                DecimalScale = DitDefInfo.DitQty,
                TextAlign = HorizontalAlignment.Left,
                SummaryKind = ColumnSummaryKind.Sum,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = ColName.qty,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                DisplayEmptyForZero = true
            };

            return column;
        }
        /// <summary>
        /// 价格列
        /// </summary>
        private Column PriceColumn(string caption = "单价", string datafield = "price", bool isVisible = true, bool isReadOnly = false)
        {
            // Prices are not summed and use DitPrice decimals, while sharing the same bounds and
            // empty-for-zero display as the count columns.
            GraspExpressionTextColumn column = new GraspExpressionTextColumn()
            {
                Caption = caption,
                DataField = datafield,
                DecimalScale = DitDefInfo.DitPrice,
                TextAlign = HorizontalAlignment.Left,
                SummaryKind = ColumnSummaryKind.None,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = ColName.price,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                DisplayEmptyForZero = true
            };
            return column;
        }
        /// <summary>
        /// 总金额列
        /// </summary>
        private Column TotalColumn(string caption = "金额", string datafield = "total", bool isVisible = true, bool isReadOnly = false)
        {
            // A summed, right-aligned column with DitTotal decimals. Its sum is what
            // Grid_SummaryChanged copies into ProjGatherTotal.
            GraspExpressionTextColumn column = new GraspExpressionTextColumn()
            {
                Caption = caption,
                DataField = datafield,
                DecimalScale = DitDefInfo.DitTotal,
                TextAlign = HorizontalAlignment.Right,
                SummaryKind = ColumnSummaryKind.Sum,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = ColName.total,
                IsReadOnly = isReadOnly,
                IsVisible = isVisible,
                DisplayEmptyForZero = true
            };
            return column;
        }
        /// <summary> 
        /// 添加表格列到对应的表格里
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="gridName">表格名</param>
        private void Add(Column column, string gridName = "Grid")
        {
            // Looks the grid up by control name, "Grid" by default, and throws an Exception naming
            // the grid when no such control is found.
            XWGrid grid = Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "保存在！");
            }
            grid.Columns.Add(column);
        }
        /// <summary>
        /// Wraps the single row returned after an Enter press in a list, so it takes the same
        /// AfterPtypeSelectorToRowData path as rows picked in the selector page.
        /// </summary>
        internal void TcSearch(GraspControls.GraspXWSelectorEdit edit, Carpa.Collections.IHashObject data)
        {
            //把返回的数据保存
            System.Collections.IList list = new List<IHashObject>();
            list.Add(data);
            AfterPtypeSelectorToRowData(edit.Grid, list);
        }
        /// <summary>
        /// Adjusts a selector column's mode and search type before it searches. It acts only on the
        /// code and full-name columns; kw columns pass through unchanged.
        /// </summary>
        protected void UpdateTcMode(GraspControls.GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // Evaluated before the mode is changed. GetRowIsNull looks at the full-name and code
            // fields of the column's current row, and its result decides the create-row unit
            // below.
            bool rowIsNull = ClientBillUtils.GetRowIsNull(column, ColName.pfullname, ColName.pusercode);
            if (column.DataField == ColName.pfullname || column.DataField == ColName.pusercode)
            {
                // SearchType is reset to 0 on every call, so the 10 or 20 set for an Enter press
                // does not carry over to the next search.
                column.SearchType = 0;
                switch (_vchType)
                {
                    case VchType.服务项目充值:
                        // Both bill types add the memo unit and remove the unit, stock and
                        // wholesale-price units, which reverses what DoFormLoading did for the
                        // memo and unit units.
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.备注);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.单位);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.库存);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.批发价);
                        break;
                    case VchType.次卡消费:
                        // The card id is read again at search time, so a card chosen after the
                        // page loaded limits the product search. With no card, the value is "-1".
                        column.Mode.Param["TC_FIND_TYPE"] = "PTYPE_PROJ";
                        column.Mode.Param["FIND_Param2"] = Form.ProjCardID.Value == null || String.IsNullOrEmpty(Form.ProjCardID.Value.ToString()) ? "-1" : Form.ProjCardID.Value.ToString();
                        column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.备注);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.单位);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.库存);
                        column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.批发价);
                        break;
                }
                // An empty row gets the create-row unit; a filled row has it removed.
                if (rowIsNull)
                {
                    column.Mode.Units.Add(GraspControls.Tc.SelectorUnit.创建行);
                }
                else
                {
                    column.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.创建行);
                }

                // For an Enter press, a pusercode or bcode column searches with type 10 and
                // BaseUnit 2, and any other column uses 20.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode" || column.DataField == "bcode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20; //图形选择的确认方式做统一的处理
                    }
                }
            }
        }

        /// <summary>
        /// 业务类型表格编辑后的选择器事件
        /// </summary>
        internal void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Takes the picked rows from the selector page's action (ReturnRowDataList) and passes
            // them, together with the column's owning grid, to AfterPtypeSelectorToRowData.
            Galbenia.Windows.Controls.DataGrid grid = (sender as GraspControls.GraspXWSelectorColumn).OwningGrid;
            var rows = ((CarpaClient.Tc.TcBasePageAction)e.Form.Action).ReturnRowDataList;
            AfterPtypeSelectorToRowData(grid, rows);
        }

        /// <summary>
        /// Turns picked product rows into grid rows, which LoopGoodsNumberRunner then writes into
        /// Form.Grid. For both bill types, only rows whose sonnum is 0 are converted, each through
        /// LoadOnePtype.
        /// </summary>
        private void AfterPtypeSelectorToRowData(Galbenia.Windows.Controls.DataGrid grid, System.Collections.IList list)
        {
            HashObjectList data = new HashObjectList();//要插入到表格中的数据
            if (_vchType == VchType.服务项目充值)
            {
                var goodItems = new HashObjectList();

                foreach (IHashObject row in list)
                {
                    int costModel = row.GetValue<int>("costmode");
                    // On a 服务项目充值 bill, the first row with costmode 3, pgmancode 1 or snmancode 1
                    // shows a message and ends the scan. Rows before it are kept and rows after it
                    // are dropped; for example, picks A, B (costmode 3), C keep only A.
                    if (costModel == 3)
                    {
                        Galbenia.Windows.Common.UIUtils.ShowMessage("不支持手工指定法商品！");
                        break;
                    }
                    int pgMan = row.GetValue<int>("pgmancode");
                    if (pgMan == 1)
                    {
                        Galbenia.Windows.Common.UIUtils.ShowMessage("不支持明细码商品！");
                        break;
                    }
                    int snMan = row.GetValue<int>("snmancode");
                    if (snMan == 1)
                    {
                        Galbenia.Windows.Common.UIUtils.ShowMessage("不支持序列号商品！");
                        break;
                    }
                    goodItems.Add(row);
                }

                foreach (var row in goodItems)
                {//获取编码为整数的数据
                    // A row with a non-zero sonnum is skipped, so only rows with sonnum 0 reach
                    // the grid.
                    int issetItem = row.GetValue<int>(ColName.sonnum);
                    if (issetItem == 0)
                    {//当编号不是整数时才能选择商品，确实是整数的时候直接进入商品计入下面if语句
                        IHashObject currRow = LoadOnePtype(row);
                        data.Add(currRow);
                    }
                }
            }
            else if (_vchType == VchType.次卡消费)
            {
                foreach (IHashObject row in list)
                {
                    int issetItem = row.GetValue<int>(ColName.sonnum);
                    if (issetItem == 0)
                    {
                        IHashObject currRow = LoadOnePtype(row);
                        data.Add(currRow);
                    }
                }
            }

            //把数据插入表格

            CarpaClient.BillRunner.LoopGoodsNumberRunner.Run(Form.Grid, data, Form, false);

            // Queued on the dispatcher so that the focus moves to the qty cell after the current
            // handler has returned.
            Form.Grid.Dispatcher.BeginInvoke(() =>
            {
                Form.Grid.FocusSelectedRowColumn(ColName.qty);
            });
        }

        /// <summary>
        /// 选择的时候不能保存编号为整数的记录
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private IHashObject LoadOnePtype(IHashObject row)
        {
            // Builds one grid row from a picked product row, with fields that depend on the bill
            // type. Rows of any other bill type come back as an empty HashObject.
            HashObject result = new HashObject();

            if (_vchType == VchType.服务项目充值)
            {
                // A new recharge is valid from today for one year. For example, a pick made on 2
                // March runs to 2 March of the next year, formatted by DateTimeToDate.
                DateTime dt = DateTime.Now;
                string sDate = FormatData.DateTimeToDate(dt);
                string eDate = FormatData.DateTimeToDate(dt.AddYears(1));
                string ptypeId = row.GetValue<string>("ptypeid", string.Empty);
                result[ColName.ptypeid] = ptypeId;
                result[ColName.pfullname] = row.GetValue<string>(ColName.pfullname, string.Empty);
                result[ColName.pusercode] = row.GetValue<string>(ColName.pusercode, string.Empty);

                result["begindate"] = sDate;
                result["enddate"] = eDate;
                // The starting count is 1 when QtyDefault is on and 0 otherwise. Unit is fixed to
                // 0, and uname comes from the cached product's unit1, or is empty when the product
                // is not in the cache.
                result["qty"] = SysCon.QtyDefault ? 1 : 0;

                IHashObject goodRow = AppUtilsClient.GetbaseInfoCach(ColName.ptype, ptypeId);
                result[ColName.uname] = goodRow == null ? string.Empty : goodRow.GetValue<string>(ColName.unit1, string.Empty);
                result[ColName.unit] = 0;
                // The price comes from GetUnitPrice for unit 0, and the amount is qty × price. For
                // example, qty 1 and price 25.5 give 25.5; with QtyDefault off the amount is 0.
                result[ColName.price] = FormatData.ObjToDecimal(Service.GetUnitPrice(row.GetValue<string>("ptypeid"), 0));
                result[ColName.total] = result.GetValue<decimal>(ColName.qty, 0) * result.GetValue<decimal>(ColName.price, 0);
                // cancount is requested only when ProjCardID is not null. After ClearFormData the
                // value is an empty string rather than null, so the request is still made in that
                // case, with an empty card id.
                if (Form.ProjCardID.Value != null)
                {
                    result["cancount"] = Service.GetNowProjCount(Form.ProjCardID.Value.ToString(), row.GetValue<string>("ptypeid", string.Empty), 0);
                }
            }
            else if (_vchType == VchType.次卡消费)
            {
                string ptypeId = row.GetValue<string>("ptypeid", string.Empty);
                result[ColName.ptypeid] = ptypeId;
                result[ColName.pfullname] = row.GetValue<string>(ColName.pfullname, string.Empty);
                result[ColName.pusercode] = row.GetValue<string>(ColName.pusercode, string.Empty);
                // projcount is copied from the picked row, and Qty_balance is projcount minus the
                // starting qty. For example, 5 available uses and qty 1 give a balance of 4.
                result["projcount"] = row.GetValue<decimal>("projcount", 0);
                result[ColName.qty] = SysCon.QtyDefault ? 1 : 0;
                IHashObject goodRow = AppUtilsClient.GetbaseInfoCach(ColName.ptype, ptypeId);
                result[ColName.uname] = goodRow == null ? string.Empty : goodRow.GetValue<string>(ColName.unit1, string.Empty);
                result[ColName.unit] = 0;
                result["Qty_balance"] = row.GetValue<decimal>("projcount", 0) - result.GetValue<decimal>(ColName.qty, 0);
            }
            return result;
        }
        internal void DoDateChange(object sender, ColumnChangeEventArgs e)
        {
            // Restores a cleared date. If begindate is empty after the edit it gets the column's
            // previous value; otherwise, if enddate is empty, that field is restored. Only one
            // field is repaired per change, and the row is written back at e.RowIndex.
            IHashObject row = (IHashObject)e.RowData;
            if (string.IsNullOrEmpty(row.GetValue<string>("begindate", string.Empty)))
            {
                row["begindate"] = e.OldValue;
                Form.Grid.ModifyRowData(e.RowIndex, row);
            }
            else if (string.IsNullOrEmpty(row.GetValue<string>("enddate", string.Empty)))
            {
                row["enddate"] = e.OldValue;
                Form.Grid.ModifyRowData(e.RowIndex, row);
            }
        }

        internal void DoDataChange(object sender, ColumnChangeEventArgs e)
        {
            // For 服务项目充值, an empty price or qty counts as 0, and a row without a ptypeid is
            // ignored. A resulting amount, or qty × retailprice, above 1,000,000,000 in absolute
            // value puts the edited column back to its previous value and shows a message.
            if (_vchType == VchType.服务项目充值)
            {
                Galbenia.Windows.Controls.DataGrid grid = (sender as Column).OwningGrid;
                int rowIndex = grid.SelectedRowIndex;
                IHashObject row = grid.SelectedRowData;
                //判断价格和数量列
                if (row == null)
                {
                    return;
                }
                string colName = (sender as Column).DataField;
                decimal price = string.IsNullOrEmpty(row.GetValue<string>(ColName.price, string.Empty)) ? 0 : row.GetValue<decimal>(ColName.price, 0);
                decimal qty = string.IsNullOrEmpty(row.GetValue<string>(ColName.qty, string.Empty)) ? 0 : row.GetValue<decimal>(ColName.qty, 0);
                string ptypeId = row.GetValue<string>("ptypeid", string.Empty);
                if (CustomString.Empty(ptypeId))
                {
                    return;
                }
                // For example, qty 20000 at price 60000 gives 1,200,000,000, which is over the
                // limit, so the edited cell returns to its old value and the row is not
                // recalculated.
                decimal total = qty * price;  //金额
                IHashObject obj = e.RowData as IHashObject;
                if (Math.Abs(total) > 1000000000)
                {
                    if (obj == null)
                    {
                        return;
                    }
                    obj[colName] = e.OldValue;
                    grid.ModifySelectedRowData(obj);
                    GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }

                decimal retailTotal = qty * FormatData.GetHashObject<decimal>(obj, "retailprice", 0); //零售金额
                if (Math.Abs(retailTotal) > 1000000000)
                {
                    if (obj == null)
                    {
                        return;
                    }
                    obj[colName] = e.OldValue;
                    grid.ModifySelectedRowData(obj);
                    GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                    return;
                }
                // Within the limits, GridRowCalculateHandler recalculates the row according to the
                // column that changed, and the row is written back at the index that was selected
                // when the handler started.
                GridRowCalculateHandler.ChangeCloumn(colName, row);
                grid.ModifyRowData(rowIndex, row);

            }
            else if (_vchType == VchType.次卡消费)
            {
                // For 次卡消费, an empty qty is taken as 1 and written back. Qty_balance is projcount
                // minus qty; for example, projcount 10 with a blank qty gives qty 1 and a balance
                // of 9.
                IHashObject row = Form.Grid.SelectedRowData;
                if (row == null || row.Count == 0)
                {
                    return;
                }

                decimal dQty = string.IsNullOrEmpty(row.GetValue<string>(ColName.qty, string.Empty))
                        ? 1
                        : row.GetValue<decimal>(ColName.qty, 0);
                row["Qty_balance"] = row.GetValue<decimal>("projcount", 0) - dQty;
                row["qty"] = dQty;
                Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, row);
            }
        }
        /// <summary>
        /// 选择会员卡
        /// </summary>
        internal void BtnProjReadCard_Click(object sender, EventArgs e)
        {
            // Reads a card number through CardOcx and does nothing when CreateInstance returns
            // null. The number is then looked up as a card-number keyword, with _isEnter cleared
            // first so the lookup is not skipped.
            CarpaClient.CardOcx ocx = CarpaClient.CardOcx.CreateInstance();
            if (ocx == null) { return; }

            Form.ProjCardno.Text = ocx.ReadCard();
            Form.ProjCardno.Focus();
            _isEnter = false;
            SelectVipCondData(Form.ProjCardno, 0, 0);
        }
        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            // actMode 1 leaves both search keys empty, so the direct lookup is skipped and the
            // query dialog is opened.
            SelectVipCondData(edit, 0, 1);
        }

        internal void DoKeyDownCardno(object sender, EventArgs e)
        {
            _isEnter = false;
            ButtonEdit edit = sender as ButtonEdit;
            // Key code 13 is Enter. Only Enter starts the card-number lookup; other keys just
            // reset _isEnter.
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 0, 0);
            }
        }

        internal void OnLostFocusCardno(object sender, EventArgs e)
        {
            // An emptied card number clears the card header fields, the card id and the snapshot
            // fields. A 次卡消费 grid is then emptied, because its counts belong to the card; a 服务项目充值
            // grid keeps its rows and has cancount refreshed.
            if (string.IsNullOrEmpty(Form.ProjCardno.Text.Trim()))
            {
                Form.ProjCardUser.Text = string.Empty;
                Form.ProjCardType.Text = string.Empty;
                Form.ProjCardTel.Text = string.Empty;
                Form.ProjCardID.Value = string.Empty;
                _fsCardno = string.Empty;
                _fsHolderName = string.Empty;
                _fscardTel = string.Empty;
                if (_vchType == VchType.次卡消费)
                {
                    Form.Grid.Clear();
                }
                else if (_vchType == VchType.服务项目充值)
                {
                    //充值单中表格行设置可用次数为空
                    ChangeGridCanCount();
                }
                return;
            }
            // When the number, holder or phone differs from the snapshot stored by SetVipData, the
            // fields are set back to that snapshot. Typing over them without a new lookup
            // therefore does not change the chosen card.
            if (_fsCardno != Form.ProjCardno.Text || _fsHolderName != Form.ProjCardUser.Text || _fscardTel != Form.ProjCardTel.Text)
            {
                if (Form.ProjCardno.Text.Trim() != String.Empty)
                {
                    Form.ProjCardno.Text = _fsCardno;
                }
                else
                {
                    Form.ProjCardUser.Text = string.Empty;
                }
                if (Form.ProjCardUser.Text != _fsHolderName)
                {
                    Form.ProjCardUser.Text = _fsHolderName;
                }

                if (Form.ProjCardTel.Text != _fscardTel)
                {
                    Form.ProjCardTel.Text = _fscardTel;
                }
            }
        }

        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="sFlag">0表示卡号;1表示持卡人</param>
        /// <param name="actMode">0表示选择,1表示过滤</param>
        internal void SelectVipCondData(ButtonEdit edit, int sFlag, int actMode)
        {
            // Looks up a member card. A keyword search that finds exactly one card is applied
            // directly, without the dialog. Otherwise the query dialog opens, and the card chosen
            // there is applied on Ok.
            if (_isEnter == true) { _isEnter = false; return; }

            string szcard = string.Empty, szname = string.Empty;
            // With actMode 0, sFlag chooses between the card-number key and the holder-name key.
            // With actMode 1 both keys stay empty.
            if (actMode == 0)
            {
                if (sFlag == 0)
                {
                    szcard = Form.ProjCardno.Text.Trim();
                    szname = "";
                }
                else
                {
                    szcard = "";
                    szname = Form.ProjCardUser.Text.Trim();
                }
            }

            var action = new SelneFen.Other.VipCard.VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;
            // Every lookup sends CondFlag 1 and this fixed wheresql filter together with the two
            // keys.
            action.PageParams["wheresql"] = "AND vt.lsSave=1  and vc.SaveMenID = 0";

            // Reads as (card number, select mode, non-empty number) or (holder name, select mode,
            // non-empty name). Only these cases try the direct server lookup before the dialog.
            if (sFlag == 0 && actMode == 0 && szcard != "" || sFlag == 1 && actMode == 0 && szname != "")
            {
                IHashObject result = new HashObject();
                result = Service.GetVipInfo(action.PageParams);
                int iRs = 0;
                iRs = result.GetValue<int>("rowcount");
                // rowcount 1 applies that card. A count of 0 reports that no card was found. Any
                // larger count falls through and opens the dialog with the same keys.
                if (iRs == 1) //按关键字正确找到会员
                {
                    // cardstate 1 or 2 is reported through CheckError and the focus returns to the
                    // card number field.
                    if (result.GetValue<int>("cardstate") == 1 || result.GetValue<int>("cardstate") == 2) //停用或挂失
                    {
                        Form.ProjCardno.Focus(true);
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }

                    // lsvippwd 0 applies the card at once. Otherwise the card is applied only when
                    // the VipPwdValidAction result has checkpwd true when its form reports Ok.
                    if (result.GetValue<int>("lsvippwd", 0) == 0)   //密码未启用
                    {
                        SetVipData(result, actMode);
                    }
                    else //启用了会员密码
                    {
                        var actionPwd = new CarpaClient.Other.VipCard.VipPwdValidAction();
                        actionPwd.PageParams["cardid"] = result.GetValue<string>("cardid");
                        actionPwd.ExecuteModal();
                        actionPwd.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                        {
                            if (!actionPwd.resultObj.GetValue<bool>("checkpwd", false)) { return; }
                            SetVipData(result, actMode);
                        };
                    }
                    // Marks the direct hit, so the next SelectVipCondData call is swallowed
                    // instead of searching again.
                    _isEnter = true;
                    return;
                }
                else
                {
                    UIUtils.CheckError(iRs == 0, "没有找到符合条件的会员卡。");
                }
            }
            action.ExecuteModal();
            // On Ok, a null resultObj leaves the page unchanged. A chosen card goes through the
            // same state check and password path as a direct hit.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                if (action.resultObj != null)
                {
                    if (action.resultObj.GetValue<int>("cardstate") == 1 || action.resultObj.GetValue<int>("cardstate") == 2) //停用或挂失
                    {
                        action.Form.Close();
                        Form.ProjCardno.Focus(true);
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }

                    if (action.resultObj.GetValue<int>("lsvippwd", 0) == 0)   //密码未启用
                    {
                        SetVipData(action.resultObj, actMode);
                    }
                    else //启用了会员密码
                    {
                        var actionPwd = new CarpaClient.Other.VipCard.VipPwdValidAction();
                        actionPwd.PageParams["cardid"] = action.resultObj.GetValue<string>("cardid");
                        actionPwd.ExecuteModal();
                        actionPwd.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                        {
                            if (!actionPwd.resultObj.GetValue<bool>("checkpwd", false)) { return; }
                            SetVipData(action.resultObj, actMode);
                        };
                    }
                }
            };
        }

        /// <summary>
        /// 注入会员
        /// </summary>
        private void SetVipData(IHashObject objData, int actMode)
        {
            // Copies the card's id, number, holder, phone and type into the header, and stores the
            // number, holder and phone as the snapshot that OnLostFocusCardno restores.
            Form.ProjCardID.Value = objData.GetValue<string>("cardid");
            Form.ProjCardno.Text = objData.GetValue<string>("cardno");
            Form.ProjCardUser.Text = objData.GetValue<string>("holdername");
            Form.ProjCardTel.Text = objData.GetValue<string>("holdertel");
            Form.ProjCardType.Text = objData.GetValue<string>("cardtypename");
            _fsCardno = Form.ProjCardno.Text;
            _fsHolderName = Form.ProjCardUser.Text;
            _fscardTel = Form.ProjCardTel.Text;

            //列表内消费类型的可用次数改变
            if (_vchType == VchType.服务项目充值)
            {
                // Both bill types refresh the per-row counts for the new card. 次卡消费 also runs
                // RegisterModeEvent again on its selector columns.
                ChangeGridCanCount();
            }
            else if (_vchType == VchType.次卡消费)
            {
                ChangeGridCanCount();
                RegisterModeEvent();
            }

            // After a card is applied, the focus moves to the handler field.
            Form.ProjEtype.Focus();//充值经手人获取焦点
        }

        /// <summary>
        /// 改变表格中消费类型的可用次数
        /// </summary>
        private void ChangeGridCanCount()
        {
            // Goes through the grid's SaveData rows, asks GetNowProjCount for the current card and
            // each row's product, and writes each row back at its __rowIndex.
            System.Collections.IList SaveData = Form.Grid.SaveData();
            foreach (IHashObject item in SaveData)
            {
                if (_vchType == VchType.服务项目充值)
                {
                    // A 服务项目充值 row only gets its cancount replaced; its amounts are not touched.
                    item["cancount"] = Service.GetNowProjCount(Form.ProjCardID.Value.ToString(), item.GetValue<string>("ptypeid", string.Empty), 0);
                }
                else if (_vchType == VchType.次卡消费)
                {
                    var projCount = Service.GetNowProjCount(Form.ProjCardID.Value.ToString(), item.GetValue<string>("ptypeid", string.Empty), 0);
                    // An empty server reply is stored as "0". Qty_balance is projcount minus qty;
                    // for example, 3 uses left and qty 1 give a balance of 2.
                    item["projcount"] = string.IsNullOrEmpty(projCount) ? "0" : projCount;
                    item["Qty_balance"] = item.GetValue<decimal>("projcount", 0) - item.GetValue<decimal>("qty", 0);
                }
                Form.Grid.ModifyRowData(item.GetValue<int>("__rowIndex", 0), item);
            }

        }
        /// <summary> 
        /// 修改单据装载开单数据
        /// </summary> 
        /// <param name="qrytype">查找类型:VipProjNdx:按开单 ，VipProjPay:按消费 </param>
        private void LoadBillData(string qrytype)
        {
            // A new bill, which has no _fid, only gets a fresh GUID and loads nothing.
            if (string.IsNullOrEmpty(_fid))
            {
                _fGuid = Guid.NewGuid().ToString();//新单的GUID
                return;
            }
            HashObject obj = new HashObject();
            // The header is requested by _vchcode with qrytype VipProjStore_M and the current user
            // id.
            obj[ColName.qrytype] = "VipProjStore_M";
            obj[ColName.id] = _vchcode; ;
            obj[ColName.mid] = string.Empty;
            obj["parm1"] = string.Empty;
            obj["parm2"] = string.Empty;
            obj["wheresql"] = string.Empty;
            obj["userid"] = UserInfo.UserID;
            Service.LoadVipProjNdx(obj, (data) =>
            {
                // An empty reply leaves the page as ClearFormData left it.
                if (data == null || data.Count == 0)
                {
                    return;
                }
                // vchcode and uniqueid from the reply are stored before LoadBillDetail runs, so
                // the detail query uses the server's vchcode, and a later save sends the stored
                // uniqueid as fguid.
                _vchcode = data.GetValue<int>("vchcode", 0);
                _fGuid = data.GetValue<string>("uniqueid");
                //装载明细
                this.LoadBillDetail();
                //装载会员卡信息
                HashObject action1PageParams = new HashObject();
                action1PageParams["CondFlag"] = 1;
                // The card is looked up by the stored vipcardid, sent as the card-number key, and
                // its reply fills the card header fields.
                action1PageParams["szcard"] = data.GetValue<string>("vipcardid");
                action1PageParams["szname"] = string.Empty;
                Service.GetVipInfo(action1PageParams, (cardInfo) =>
                {
                    Form.ProjCardID.Value = cardInfo.GetValue<string>("cardid");
                    Form.ProjCardno.Text = cardInfo.GetValue<string>("cardno", string.Empty);
                    Form.ProjCardUser.Text = cardInfo.GetValue<string>("holdername", string.Empty);
                    Form.ProjCardType.Text = cardInfo.GetValue<string>("cardtypename", string.Empty).Trim();
                    Form.ProjCardTel.Text = cardInfo.GetValue<string>("holdertel", string.Empty);
                });
                //表头数据
                Form.BillNumber.Text = data.GetValue<string>("number");//单号
                string etypeId = data.GetValue<string>("etypeid");
                AppUtilsClient.SetXWSelectorValue(Form.ProjEtype, etypeId);
                string atypeId = data.GetValue<string>("atypeid");
                AppUtilsClient.SetXWSelectorValue(Form.ProjAtype, atypeId);
                Form.ProjMtype.Text = data.GetValue<string>("comment");
                Form.ProjGatherTotal.Text = data.GetValue<string>("paytotal");
            });
        }

        /// <summary> 
        /// 修改单据装载明细数据
        /// </summary> 
        private void LoadBillDetail()
        {
            HashObject obj = new HashObject();
            // The detail request uses qrytype VipProjStore_D with the same _vchcode. An empty list
            // leaves the grid unchanged; otherwise the list becomes the grid's DataSource.
            obj[ColName.qrytype] = "VipProjStore_D";
            obj[ColName.id] = _vchcode;
            obj[ColName.mid] = string.Empty;
            obj["parm1"] = string.Empty;
            obj["parm2"] = string.Empty;
            obj["wheresql"] = string.Empty;
            //明细分页查询
            Service.LoadVipProjDetail(obj, delegate(System.Collections.IList list)
            {
                if (list == null || list.Count == 0)
                {
                    return;
                }
                Form.Grid.DataSource = list;
            });
        }

        /// <summary>
        /// The popup Save item and F12 both go through SaveData.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            SaveData();
        }
        internal void DoF12(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 存盘
        /// </summary>
        public void SaveData()
        {
            // CheckData runs before anything is sent. dealmode, fvchcode and fvchtype come from
            // PageParams, so a bill opened without a vchcode is saved in mode "A".
            string errorMsg = string.Empty;
            CheckData();//数据检查
            _strDealMode = Form.PageParams.GetValue<int>("vchcode", 0) == 0 ? "A" : "M";//A:新增 OR M:修改			
            IHashObject most = new HashObject();
            most["operatorid"] = UserInfo.UserID;
            most["dealmode"] = _strDealMode;
            most["fvchcode"] = Form.PageParams.GetValue<int>("vchcode", 0);
            most["fvchtype"] = Form.PageParams.GetValue<int>("vchtype", 0);
            most["date"] = Form.BillDate.Text;
            most["number"] = Form.BillNumber.Value;
            most["fcardid"] = Form.ProjCardID.Value;
            most["etypeid"] = Form.ProjEtype.Value;
            most["szetypeid"] = UserInfo.UserID;
            // A 服务项目充值 bill sends its account and collected total. Any other type sends an empty
            // account and a total of 0.
            if (_vchType == VchType.服务项目充值)
            {
                most["atypeid"] = Form.ProjAtype.Value;
                most["paytotal"] = Form.ProjGatherTotal.Value;
            }
            else
            {
                most["atypeid"] = string.Empty;
                most["paytotal"] = 0;
            }
            most["summary"] = string.Empty;
            most["comment"] = Form.ProjMtype.Text;
            most["fguid"] = _fGuid;
            Service.SaveVipProjNdx(most, delegate(IHashObject result)
            {
                // A non-zero returnValue from the header save is reported with the server's
                // retmsg.
                if (result.GetValue<int>("returnValue", 0) != 0)
                {
                    UIUtils.CheckError(true, result.GetValue<string>("retmsg", string.Empty));
                }
                // The detail rows are saved under a new dealguid against the returned retvchcode.
                // If that fails, DeleteNdxData removes the header again, so a header is not left
                // without its detail.
                string dealguid = Guid.NewGuid().ToString();
                bool dealresult = SaveDetail(dealguid, result.GetValue<string>("retvchcode"), ref errorMsg);
                if (!dealresult)
                {
                    Service.DeleteNdxData(result.GetValue<string>("retvchcode"));
                    UIUtils.CheckError(true, errorMsg);
                    return;
                }

                // Printing after a save happens only when IsPrintPost is "1" and PrintBeforeSave
                // is on. The flag is set to 2 before the print click.
                if (Convert.ToString(Form.IsPrintPost.Value) == "1" && SysCon.PrintBeforeSave)
                {
                    Form.IsPrintPost.Value = 2;
                    Form.Print.DoClick();
                }

                //清空界面
                ClearFormData();
                //自动更改单据号
                if (SysCon.BillAutoNumber)
                {
                    // With BillAutoNumber on, both the draft counter and the regular counter for
                    // this bill type and machine address are advanced.
                    Service.IncVchNumberDraft((int)_vchType, AppUtilsClient.MacAddress, () =>
                    {
                    });
                    Service.IncVchNumber((int)_vchType, AppUtilsClient.MacAddress); //单号备份和本机正常使用的单号+1

                }
                // When adding with SameBillContinue, the form is refreshed for the next bill.
                // Every other case ends with DoOk.
                if (BillOpenState == BillOpenState.Add && SysCon.SameBillContinue)
                {
                    Form.Refresh();
                }
                else
                {
                    Form.DoOk();
                }
            });

        }

        /// <summary>
        /// 重置界面输入
        /// </summary>
        public void ClearFormData()
        {
            // Resets the header to the login date and empty card fields, and empties the grid.
            // BillNumber is not touched.
            Form.BillDate.Text = UserInfo.LoginDate;
            Form.ProjCardno.Text = string.Empty;
            Form.ProjGatherTotal.Text = string.Empty;
            Form.ProjCardID.Value = string.Empty;
            Form.ProjCardType.Text = string.Empty;
            Form.ProjCardUser.Text = string.Empty;
            // User "00000" gets a blank handler; any other user is preselected as the handler.
            if (UserInfo.UserID == "00000")
            {
                Form.ProjEtype.Value = null;
                Form.ProjEtype.Text = "";
            }
            else
            {
                string employeeId = UserInfo.UserID;
                AppUtilsClient.SetXWSelectorValue(Form.ProjEtype, employeeId);
            }
            Form.ProjCardTel.Text = string.Empty;
            Form.ProjMtype.Text = string.Empty;       //加入备注
            // IsPrintPost is set back to 0, so printing after a save stays off until it is set to
            // 1 again.
            Form.IsPrintPost.Value = 0; //放弃保存后打印
            Form.Grid.Clear(); //清空表格
        }
        #region 保存单据

        /// <summary> 
        /// 单据保存明细
        /// </summary> 
        /// <param name="dealguid">GUID</param> 
        /// <param name="vchcode">单据ID</param> 
        private bool SaveDetail(string dealguid, string vchcode, ref string errorMsg)
        {
            // Saves each grid row that has a ptypeid as one detail record, then settles the draft
            // with DealTmpDlyBill. The result is true only when at least one row was saved and the
            // settlement succeeded.
            bool result = false;
            System.Collections.IList list = Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject row = (IHashObject)list[i];

                string ptypeId = row.GetValue<string>(ColName.ptypeid, string.Empty);
                if (!string.IsNullOrEmpty(ptypeId))
                {
                    HashObject obj = new HashObject();
                    obj["dealoperid"] = UserInfo.UserID;
                    obj["dealguid"] = dealguid;
                    obj["avchcode"] = vchcode;
                    obj["fvchtype"] = Form.PageParams.GetValue<int>("vchtype", 0);
                    obj[ColName.ptypeid] = ptypeId;
                    obj[ColName.qty] = row.GetValue<decimal>(ColName.qty, 0);
                    obj[ColName.price] = row.GetValue<decimal>(ColName.price, 0);
                    obj[ColName.total] = row.GetValue<decimal>(ColName.total, 0);
                    obj["begindate"] = row.GetValue<string>("begindate", string.Empty);
                    obj["enddate"] = row.GetValue<string>("enddate", string.Empty);
                    // colrowno follows the grid position from 1, so skipped rows still use up a
                    // number. For example, rows with ids at positions 0 and 2 are sent as 1 and 3.
                    obj["colrowno"] = i + 1;
                    obj["comment"] = row.GetValue<string>(ColName.comment, string.Empty);
                    obj["usedtype"] = "1";
                    IHashObject Retresult = Service.SaveVipProjNdxDetail(obj);
                    // The first non-zero returnValue stops the loop and returns false with its
                    // retmsg. Rows sent before it are not undone here; SaveData handles that by
                    // deleting the header.
                    if (Retresult.GetValue<int>("returnValue", 0) != 0)
                    {
                        errorMsg = Retresult.GetValue<string>("retmsg", string.Empty);
                        result = false;
                        return result;
                    }
                    result = true;
                }
            }
            // The settlement call runs even when no row was sent. In that case the result is
            // already false.
            if (!DealTmpDlyBill(dealguid, vchcode, ref errorMsg))
            {
                result = false;
            }
            return result;
        }
        /// <summary> 
        /// 审核草稿消费数据
        /// </summary> 
        /// <param name="dealguid">GUID</param> 
        /// <param name="avchcode">单据ID</param> 
        private bool DealTmpDlyBill(string dealguid, string avchcode, ref string errorMsg)
        {
            // Asks the server to settle, with dealtype DraftAndSettle, the draft rows written
            // under dealguid for this bill, stamped with the login date, bill date and machine
            // address. A non-zero returnValue copies retmsg into errorMsg and returns false.
            HashObject obj = new HashObject();
            obj["operatorid"] = UserInfo.UserID;
            obj["adealguid"] = dealguid;
            obj["avchtype"] = Form.PageParams.GetValue<int>("vchtype", 0);
            obj["avchcode"] = avchcode;
            obj[ColName.dealtype] = "DraftAndSettle";
            obj["macaddress"] = AppUtilsClient.MacAddress;
            obj["dealdate"] = UserInfo.LoginDate;
            obj["billdate"] = Form.BillDate.Text;
            var m_result = Service.DealTmpDlyBill(obj);
            if (m_result.GetValue<int>("returnValue", 0) != 0)
            {
                errorMsg = m_result.GetValue<string>("retmsg", string.Empty);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 检查表格是否有数据
        /// </summary>
        private bool CheckData()
        {
            // Checks the bill in a fixed order: card number, handler, account, card record, grid
            // rows and then dates. The focus is moved to the field a message refers to before
            // CheckError is called with its condition.
            Form.ProjCardno.Focus();
            UIUtils.CheckError(string.IsNullOrEmpty(Form.ProjCardno.Text), "卡号不能为空！");
            // The handler is checked only when both its text and its value are filled. A handler
            // that has been deleted or classed is reported.
            if (!string.IsNullOrEmpty(Form.ProjEtype.Text) && !string.IsNullOrEmpty(Form.ProjEtype.Value.ToString()))
            {
                if (Service.Ischeckdel("E", Form.ProjEtype.Value.ToString()))
                {
                    Form.ProjEtype.Focus();
                    UIUtils.CheckError(true, "经手人【" + Form.ProjEtype.Text + "】" + "已经被删除,不能存盘！");
                }
                if (Service.Ischeckcalss("E", Form.ProjEtype.Value.ToString()))
                {
                    Form.ProjEtype.Focus();
                    UIUtils.CheckError(true, "经手人【" + Form.ProjEtype.Text + "】" + "已经被分类,不能存盘！");
                }
            }
            // A collected total above 0 requires a collection account.
            if (FormatData.ObjToDecimal(Form.ProjGatherTotal.Value) > 0)
            {
                Form.ProjAtype.Focus();
                UIUtils.CheckError(string.IsNullOrEmpty(FormatData.ObjToString(Form.ProjAtype.Value)), "收款账户不能为空！");
            }
            if (Form.ProjCardID.Value == null)
            {
                UIUtils.CheckError(true, "没有选择会员卡！");
            }
            // The card is fetched again at save time. A missing record, cardstate 1 or 2, or
            // validdateflag 1 is reported.
            IHashObject result = Service.GetVipCardInfo(Form.ProjCardID.Value.ToString());
            if (result == null)
            {
                Form.ProjCardno.Focus(true);
                UIUtils.CheckError(true, "操作失败，该卡可能已经被删除！");
            }
            if (result != null)
            {
                if (result.GetValue<int>("cardstate") == 1 || result.GetValue<int>("cardstate") == 2)
                {
                    Form.ProjCardno.Focus(true);
                    UIUtils.CheckError(true, "操作失败，该卡已经停用或挂失");
                }
                if (result.GetValue<int>("validdateflag") == 1)
                {
                    Form.ProjCardno.Focus(true);
                    UIUtils.CheckError(true, "操作失败，该卡不在有效期内！");
                }
            }
            #region 保存检查Grid数据

            CheckGrid();

            #endregion

            #region 日期是否错误
            // GetLastDate supplies the reference date for both date checks. When it is empty, both
            // checks are skipped.
            string billdate = Service.GetLastDate();
            if (!CustomString.Empty(billdate))
            {
                DateTime dtBillDate = Convert.ToDateTime(Form.BillDate.Text);
                // Only the calendar years are compared. For example, a last date in 2023 and a
                // bill date in 2025 give a difference of 2 and are rejected, while any date in
                // 2024 passes.
                if (dtBillDate.Year - Convert.ToDateTime(billdate).Year >= 2)
                {
                    UIUtils.CheckError(true, "您的录单日期有严重错误，不能保存！");
                }
            }
            #endregion
            #region 是否补单
            // A bill dated before the last date needs the 查询 right under limit 406.
            if (!LimitUtils.Limit(406, OperatorLimit.查询) && !string.IsNullOrEmpty(billdate) && !string.IsNullOrEmpty(Form.BillDate.Text) && Convert.ToDateTime(Form.BillDate.Text) < Convert.ToDateTime(billdate))
            {
                // The focus change is queued on the dispatcher before CheckError is called, so it
                // runs after the current handler has finished.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.BillDate.Focus(true);
                });
                UIUtils.CheckError(true, "您没有补单权限，请修改录单日期。");
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 检查表格
        /// </summary>
        private bool CheckGrid()
        {

            // Checks every grid row from SaveData. Each product must not be deleted or classed,
            // and a non-zero unit is checked with IsExistUnit. An empty grid is reported after the
            // loop.
            System.Collections.IList list = Form.Grid.SaveData();
            bool hasData = false;//是否有数据
            foreach (IHashObject row in list)
            {
                hasData = true;
                string ptypeId = row.GetValue<string>(ColName.ptypeid, string.Empty);
                string ptypeName = row.GetValue<string>(ColName.pfullname, string.Empty);
                //单位
                int unit = FormatData.GetHashObject<int>(row, ColName.unit, 0);
                //数量
                decimal qty = row.GetValue<decimal>(ColName.qty, 0);
                //开始日期
                string beginDate = row.GetValue<string>("begindate", string.Empty);
                //结束日期
                string endDate = row.GetValue<string>("enddate", string.Empty);

                //金额小计
                decimal total = row.GetValue<decimal>(ColName.total, 0);

                if (Service.Ischeckdel("P", ptypeId))
                {
                    UIUtils.CheckError(true, "商品【" + ptypeName + "】 已经被删除,不能存盘！");
                }
                if (Service.Ischeckcalss("P", ptypeId))
                {
                    UIUtils.CheckError(true, "商品【" + ptypeName + "】已经被分类,不能存盘！");
                }
                // A unit of 0 skips this check. LoadOnePtype always sets the unit to 0.
                if (unit != 0 && Service.IsExistUnit(ptypeId, unit))
                {
                    UIUtils.CheckError(true, "商品单位不存在,不能存盘！");
                }

                // Every row needs a positive count; 0 or a negative qty is reported, whatever the
                // bill type.
                if (qty <= 0)
                {
                    UIUtils.CheckError(true, "次数不能为零或负数！");
                }

                // 服务项目充值 rows also need both dates, a start not after the end, an end not before
                // today, and a non-negative amount. Row numbers in the messages are __rowIndex +
                // 1.
                if (_vchType == VchType.服务项目充值)
                {
                    if (string.IsNullOrEmpty(beginDate))
                    {
                        UIUtils.CheckError(true, string.Format("第{0}行请录入开始日期!", row.GetValue<int>("__rowIndex", 0) + 1));
                    }
                    if (string.IsNullOrEmpty(endDate))
                    {
                        UIUtils.CheckError(true, string.Format("第{0}行请录入结束日期!", row.GetValue<int>("__rowIndex", 0) + 1));
                    }
                    if (Convert.ToDateTime(beginDate) > Convert.ToDateTime(endDate))
                    {
                        UIUtils.CheckError(true, "开始日期不能大于结束日期。");

                    }
                    // The end date is compared with today at midnight, so an end date of today
                    // passes.
                    if (Convert.ToDateTime(endDate) < DateTime.Now.Date)
                    {
                        UIUtils.CheckError(true, "结束日期不能小于今天。");
                    }
                    UIUtils.CheckError(total < 0, "金额不能负数！");
                }
            }
            if (!hasData)
            {
                UIUtils.CheckError(true, "表格无有效数据！");
            }
            return true;
        }

        #endregion

        internal void DoF11(object sender, EventArgs e)
        {
            // F11 prints through the same print button as the popup menu.
            Form.Print.DoClick();
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            CarpaClient.HelpOcx ocx = new CarpaClient.HelpOcx();
            // Opens the help topic 服务项目管理 through HelpOcx.
            ocx.UseHelpChm("服务项目管理");
        }

        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            // The normal close is always cancelled, and the form is closed explicitly with
            // Close(true) only when allowed.
            e.Cancel = true;
            var list = Form.Grid.SaveData();
            // Reads as (no saved rows and an empty or null DataSource) or view mode. In either
            // case the page logs the exit and closes without asking.
            if (list.Count == 0 && (Form.Grid.DataSource == null || Form.Grid.DataSource.Count == 0) || BillOpenState == BillOpenState.View)
            {
                BusinessComm.WriteLog(Form.Title, "退出");
                Form.Close(true);
                return;
            }
            string message = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            var btns = new string[] { "保存单据(S)", "废弃退出(C)" };
            // Answer 0 runs SaveData, which refreshes or closes the form itself after a successful
            // save. -1 (Esc) keeps the page open. Any other answer logs the exit and closes
            // without saving.
            GraspMessageBox.Ask(message, "单据提示", btns, MsgBoxTypeEnum.MsgBoxTypeAsk, 0, true, (result) =>
            {
                if (result == 0)    //保存退出
                {
                    SaveData();
                }
                else if (result == -1)  //ESC退出
                {
                    return;
                }
                else
                {
                    BusinessComm.WriteLog(Form.Title, "退出");
                    Form.Close(true);
                }

            });
        }
    }
}
