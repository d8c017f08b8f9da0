/*
 * Drives the BOM list entry page. Its header names the parent material, list type, list code,
 * quantity and note, and its grid lists the component materials with quantity and unit. Initialize
 * reads the open state and bill id from the page parameters, wires the header selectors and then
 * either applies empty defaults or loads the stored header through LoadBillNdx, after which
 * controls are locked or unlocked. Grid events keep the shared selector mode, the multi-pick flag
 * and the row contents consistent while materials are picked. SaveData runs CheckData, writes the
 * header, then deletes and rewrites every detail row under the returned bill id, and finally
 * prints, closes or resets the page.
 */
using CarpaServer.Bill.Proxy;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page controller that binds BombillInputForm to BombillInputServiceProxy; the base class
    /// supplies the Form, Service and PageParams members used throughout.
    /// </summary>
    public class BombillInputAction : PageAction<BombillInputForm, BombillInputServiceProxy>
    {
        public BombillInputAction(BombillInputForm form) : base(form) { }
        public BombillInputAction() { }
        /// <summary>
        /// Builds the form from its layout file when the action is created without a form instance.
        /// </summary>
        protected override BombillInputForm CreateForm()
        {
            return GamlReader.LoadForm<BombillInputForm>("Other/BombillInput.gaml");
        }
        // '商品类型'
        private SelectorMode ptypeMode;
        /* 打开状态
         * 0=新开   1=修改   2=浏览*/
        public BillOpenState billOpenState;
        // '单据'
        private BillCurrentState billCurrentState;
        /// <summary>
        /// Id of the bill being edited. A value of 0 means no stored header exists: LoadBillData
        /// then applies defaults, and SaveData sends 0 so the server returns a new id.
        /// </summary>
        private int vchcode;
        /// <summary>
        /// Bill type sent with last-unit lookups and with every detail row; Initialize sets it to
        /// 903.
        /// </summary>
        private int vchtype;
        /// <summary>
        /// Set by DoSelectionChanged when the selected grid row is empty or no row is selected.
        /// While true, AfterPTypeSelector spreads a multi-pick over consecutive rows instead of
        /// replacing only the current row.
        /// </summary>
        private bool multFlag;
        /// <summary>
        /// Each read creates a new proxy instance. It serves the unit lookups, while the page's own
        /// Service handles the BOM calls.
        /// </summary>
        protected BillWebServiceProxy BillService
        {
            get { return new BillWebServiceProxy(); }
        }

        #region 初始化控件
        /// <summary>
        /// 初始化控件
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs before any control on the form is configured here.
            base.Initialize();
            #region 模仿一键清单
            Form.limit.Value = OperatorLimit.Admin;
            Form.limittype.Value = OperatorLimit.None;
            // The print flag starts at 0, and SaveData prints only when it equals 1.
            Form.IsPrintPost.Value = 0;
            vchtype = 903;//BOM清单录入单据vchtype

            // Removes one entry from the grid's context menu each time the menu opens; see
            // DoGridPopopMenuLoaded.
            Form.Grid.PopopMenuLoaded += DoGridPopopMenuLoaded;
            //商品编码选择器初始化
            Form.pusercode.Mode = GraspSelectorManager.FindSelector(Form.pusercode.TypeName,
                                                                     Form.pusercode.ModeName);
            Form.pusercode.Mode.Units.Add(SelectorUnit.NameCheck);
            // The name and code selectors share the same handlers for picker selection and Enter,
            // so picking by either one fills both with the same material id.
            Form.pfullname.SelectorSelected += DoPtypeSelectorSelected;
            ((GraspSelector)Form.pfullname.Selector).AfterEnterPress = DoPtypeEnterPress;
            Form.pusercode.SelectorSelected += DoPtypeSelectorSelected;
            ((GraspSelector)Form.pusercode.Selector).AfterEnterPress = DoPtypeEnterPress;
            Form.PrintReport.GetMasterData += DoPrintReportGetMasterData;
            // Emptying the name text also clears the code, standard and type.
            Form.pfullname.TextChanged += DoPtypeSelectorChanged;

            // The open state decides whether the page starts empty or loads a stored bill, and
            // whether the controls can be edited.
            billOpenState = PageParams.GetValue<BillOpenState>("bosState");

            // Standard and type are display only; they are filled from the base-info cache
            // whenever a material is chosen.
            Form.Type.IsReadOnly = true;// 物料类型
            Form.Standard.IsReadOnly = true;//标准

            //获取页面传入参数
            if (billOpenState == BillOpenState.New)
            {
                // A new bill has no id. FormClear empties every header field and the grid before
                // LoadBillData applies its defaults.
                vchcode = 0;
                FormClear();
            }
            else
            {
                // Edit, Copy and Browse load the bill whose id is passed in. A missing parameter
                // gives 0, which LoadBillData treats like a new page.
                vchcode = PageParams.GetValue<Int32>("vchcode", 0);
            }
            ReportCommon.GridRowDeleted(Form.Grid);
            // Hooks the grid's code and name columns to the Enter and search-mode callbacks.
            RegisterModeEvent();
            // Must run while vchcode still holds the source id, so that a copied bill is loaded;
            // the query request captures the id before the call is made.
            LoadBillData();
            if (billOpenState == BillOpenState.Copy)
            {
                // After loading, Copy drops the id, so the next save sends vchcode 0, the same
                // value a new bill uses.
                vchcode = 0;
            }
            #endregion
        }
        #endregion
        void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Walks the popup items from the end so RemoveAt does not shift items that have not
            // been visited yet; entries whose trimmed caption matches are removed.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem item = e.PopupMenu.Items[i] as MenuItem;
                if (item.Text.Trim() == "显示字段")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }

        #region 物料选择器方法
        /// <summary>
        /// 选择器文本框值改变事件－清字段
        /// </summary>
        void DoPtypeSelectorChanged(object sender, EventArgs e)
        {
            // Only an emptied name resets the header; a partially typed name leaves the other
            // fields alone.
            string pfullname = Form.pfullname.Text;
            if (string.IsNullOrEmpty(pfullname))
            {
                Form.pfullname.Value = string.Empty;
                Form.pfullname.Text = string.Empty;
                Form.pusercode.Value = string.Empty;
                Form.pusercode.Text = string.Empty;
                Form.Standard.Value = string.Empty;
                Form.Type.Text = string.Empty;
            }
        }
        /// <summary>
        /// 物料选择器选择方法
        /// </summary>
        void DoPtypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
        {
            // A null record means nothing was picked, and the header stays as it is.
            if (data == null)
            {
                return;
            }
            string id = data.GetValue<string>("ptypeid", string.Empty);
            string fullname = data.GetValue<string>("pfullname", string.Empty);
            string pusercode = data.GetValue<string>("pusercode", string.Empty);
            // The same ptypeid becomes the Value of both the name and code selectors, and is
            // stored in the data controller under each control's display and data fields.
            Form.pfullname.Value = id;
            Form.pfullname.Text = fullname;
            Form.DataController.SetValue(Form.pfullname.DisplayField, fullname);
            Form.DataController.SetValue(Form.pfullname.DataField, id);

            // Standard and type are looked up in the base-info cache by material id, which is read
            // directly from data["ptypeid"], so the record must carry that key.
            Form.Standard.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "standard").ToString();
            Form.Type.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "type").ToString();
            Form.pusercode.Value = id;
            Form.pusercode.Text = pusercode;
            Form.DataController.SetValue(Form.pusercode.DisplayField, pusercode);
            Form.DataController.SetValue(Form.pusercode.DataField, id);
        }

        /// <summary>
        /// 物料选择器选择后方法
        /// </summary>
        private void DoPtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Rows returned by the picker page. Only the first row is used for the single header
            // material, and an empty list leaves the header untouched.
            IHashObjectList ds = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (ds.Count == 0)
            {
                return;
            }
            IHashObject rowdata = ds[0];
            string fullname = rowdata.GetValue<string>("pfullname", string.Empty);
            string id = rowdata.GetValue<string>("ptypeid", string.Empty);
            string pusercode = rowdata.GetValue<string>("pusercode", string.Empty);
            Form.Standard.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata["ptypeid"].ToString(), "standard").ToString();
            Form.Type.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata["ptypeid"].ToString(), "type").ToString();
            Form.pfullname.Value = id;
            Form.pfullname.Text = fullname;
            Form.DataController.SetValue(Form.pfullname.DisplayField, fullname);
            Form.DataController.SetValue(Form.pfullname.DataField, id);
            Form.Standard.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata["ptypeid"].ToString(), "standard").ToString();
            Form.Type.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata["ptypeid"].ToString(), "type").ToString();
            Form.pusercode.Value = id;
            Form.pusercode.Text = pusercode;
            Form.DataController.SetValue(Form.pusercode.DisplayField, pusercode);
            Form.DataController.SetValue(Form.pusercode.DataField, id);
        }
        #endregion

        #region 页面数据相关方法
        /// <summary>
        /// 加载单据
        /// </summary>
        private void LoadBillData()
        {
            // Starts as editable; the switch below sets the real value.
            bool rowreadOnly = false;

            // No stored bill: the list type comes from the page parameters and the quantity starts
            // at 1.
            if (vchcode == 0)
            {
                string bomTypeName = PageParams.GetValue<string>("Init_BMTypeNmae");
                string bomTypeid = PageParams.GetValue<string>("Init_BMTypeid");
                Form.Qty.Text = "1";//数量初始化

                Form.bomname.Value = bomTypeid;
                Form.bomname.Text = bomTypeName;
                Form.DataController.SetValue(Form.bomname.DisplayField, bomTypeName);
                Form.DataController.SetValue(Form.bomname.DataField, bomTypeid);
            }
            else
            {
                // The header is filled inside the query callback, so the read-only state below may
                // be applied before the data arrives.
                LoadBillNdx();
            }

            // Copy and Edit open editable, like New. Browse and any unknown state make the page
            // read-only; for example, Browse gives billCurrentState Browse and rowreadOnly true.
            switch (billOpenState)
            {
                case BillOpenState.New: billCurrentState = BillCurrentState.Edit; rowreadOnly = false; break;
                case BillOpenState.Copy: billCurrentState = BillCurrentState.Edit; rowreadOnly = false; break;
                case BillOpenState.Edit: billCurrentState = BillCurrentState.Edit; rowreadOnly = false; break;
                case BillOpenState.Browse: billCurrentState = BillCurrentState.Browse; rowreadOnly = true; break;
                default: billCurrentState = BillCurrentState.Browse; rowreadOnly = true; break;
            }
            SetReadOnly(rowreadOnly);
        }

        /// <summary>
        /// 设置只读
        /// </summary>
        /// <param name="ReadOnly"></param>
        private void SetReadOnly(bool ReadOnly)
        {
            // Applies one flag to every editable header control and to the grid; standard and type
            // stay read-only whatever the flag.
            Form.BomFullName.IsReadOnly = ReadOnly;
            Form.BomUserCode.IsReadOnly = ReadOnly;
            Form.pfullname.IsReadOnly = ReadOnly;
            Form.pusercode.IsReadOnly = ReadOnly;
            Form.Qty.IsReadOnly = ReadOnly;
            Form.bomname.IsReadOnly = ReadOnly;
            Form.summary.IsReadOnly = ReadOnly;
            Form.bomname.IsReadOnly = ReadOnly;
            Form.Grid.IsReadOnly = ReadOnly;
        }

        /// <summary>
        /// 加载BOM数据
        /// </summary>
        private void LoadBillNdx()
        {
            // Request for the stored header: QryType selects the BOM header query and ID carries
            // the bill id, while the remaining parameters are sent empty.
            IHashObject obj = new HashObject();
            obj["QryType"] = "BOM_BILL_INPUT_M";
            obj["ID"] = vchcode;
            obj["MID"] = "";
            obj["Parm1"] = "";
            obj["Parm2"] = "";
            obj["WhereSql"] = "";

            Service.GetProdQry(obj, (list) =>
            {
                // No matching row leaves the header as it was.
                if (list.Count == 0)
                {
                    return;
                }
                IHashObject row = list[0] as IHashObject;
                // bmfullname and bmtypeid describe the list type, while bomfullname and
                // bomusercode are the list's own name and code.
                string bomFullName = row.GetValue<string>("bmfullname", string.Empty);
                string bomType = row.GetValue<string>("bmtypeid", string.Empty);
                string pFullName = row.GetValue<string>("pfullname", string.Empty);
                string pTypeid = row.GetValue<string>("ptypeid", string.Empty);
                string pCode = row.GetValue<string>("pusercode", string.Empty);

                Form.BomFullName.Text = row.GetValue<string>("bomfullname", string.Empty);
                Form.BomUserCode.Text = row.GetValue<string>("bomusercode", string.Empty);

                // Both material selectors get the same id, as in the selector handlers.
                Form.pfullname.Value = pTypeid;
                Form.pfullname.Text = pFullName;
                Form.DataController.SetValue(Form.pfullname.DisplayField, pFullName);
                Form.DataController.SetValue(Form.pfullname.DataField, pTypeid);

                Form.Standard.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row["ptypeid"].ToString(), "standard").ToString();
                Form.Type.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row["ptypeid"].ToString(), "type").ToString();

                Form.pusercode.Value = pTypeid;
                Form.pusercode.Text = pCode;
                Form.DataController.SetValue(Form.pusercode.DisplayField, pCode);
                Form.DataController.SetValue(Form.pusercode.DataField, pTypeid);

                Form.bomname.Value = bomType;
                Form.bomname.Text = bomFullName;
                Form.DataController.SetValue(Form.bomname.DisplayField, bomFullName);
                Form.DataController.SetValue(Form.bomname.DataField, bomType);

                // A missing qty reads as 0 and is shown as "0".
                Form.Qty.Text = row.GetValue<decimal>("qty", 0).ToString();//数量初始化
                Form.summary.Text = row.GetValue<string>("comment", string.Empty);
            });
        }
        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void FormClear()
        {
            // Resets every header field and both material selectors' data fields, and detaches the
            // grid's data source so no rows remain.
            Form.BomFullName.Text = string.Empty;
            Form.BomUserCode.Text = string.Empty;
            Form.pfullname.Value = string.Empty;
            Form.pfullname.Text = string.Empty;
            Form.DataController.SetValue(Form.pfullname.DisplayField, string.Empty);
            Form.DataController.SetValue(Form.pfullname.DataField, string.Empty);
            Form.Standard.Text = "";
            Form.Type.Text = "";
            Form.pusercode.Value = string.Empty;
            Form.pusercode.Text = string.Empty;
            Form.DataController.SetValue(Form.pusercode.DisplayField, string.Empty);
            Form.DataController.SetValue(Form.pusercode.DataField, string.Empty);
            Form.Qty.Text = string.Empty;
            Form.bomname.Text = string.Empty;
            Form.summary.Text = string.Empty;
            Form.Grid.DataSource = null;
        }
        #endregion

        /// <summary>
        /// 模式选择
        /// </summary>
        private void RegisterModeEvent()
        {
            // Each hook is added only when the grid has that column. Both columns route Enter to
            // TcSearch and search-mode callbacks to UpdateTcMode.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                ((GraspSelector)pusercode.Selector).AfterEnterPress = TcSearch;
                ((GraspSelector)pusercode.Selector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(pusercode, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                ((GraspSelector)pfullname.Selector).AfterEnterPress = TcSearch;
                ((GraspSelector)pfullname.Selector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(pfullname, isEnterPrice);
                };
            }
        }
        /// <summary>
        /// Adjusts the search units of a code or name column. When GetRowIsNull reports the row
        /// empty, the name, code and new-entry search units are added; otherwise they are removed.
        /// With isEnterPrice, the code column gets SearchType 10 and BaseUnit 2 and the name column
        /// gets SearchType 20; without it, SearchType stays 0.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            bool rowdatanull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.SearchType = 0;
                if (rowdatanull)
                {
                    column.Mode.Units.Add(SelectorUnit.PfullnameSearch);
                    column.Mode.Units.Add(SelectorUnit.UserCodeSrarch);
                    column.Mode.Units.Add(SelectorUnit.NewMode);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.PfullnameSearch);
                    column.Mode.Units.Remove(SelectorUnit.UserCodeSrarch);
                    column.Mode.Units.Remove(SelectorUnit.NewMode);
                }
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
            }
        }


        #region Grid选择方法
        /// <summary>
        /// Enter in a grid selector: the single record is wrapped in a list so it follows the same
        /// path as a picker selection. Focus moves to the quantity cell through the dispatcher,
        /// after the current input has been handled.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            IHashObjectList list = new HashObjectList { data };
            AfterPTypeSelector(list);
            Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("qty"));
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            Form.Grid.ConfigID = 953;
            // The ptype mode is cloned, so unit changes made here and in DoSelectionChanged touch
            // only this page's copy; both grid selector columns share that one copy.
            ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.KtypeId = "";
            ptypeMode.Units.Add(SelectorUnit.UserCodeorFullnameSearch);
            IniGrid();
        }

        private void IniGrid()
        {
            // Holds the material id of each row and is read-only.
            Column clptypeid = new XWBaseInfoColumn()
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname",
                IsReadOnly = true,
                OnlyExpandVisible = true
            };
            // Columns are appended in display order: id, code, name, quantity, unit, note.
            Form.Grid.Columns.Add(clptypeid);

            GraspXWSelectorColumn clpusercode = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "物料编号",
                DataField = "pusercode",
                Width = new DataGridLength(120)
            };
            // Both selector columns report picks to TcSelectorSelected.
            clpusercode.SelectorSelected += TcSelectorSelected;
            Form.Grid.Columns.Add(clpusercode);

            GraspXWSelectorColumn clpfullname = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ModeName = "",
                Caption = "物料全名",
                DataField = "pfullname",
                Width = new DataGridLength(150)
            };
            clpfullname.SelectorSelected += TcSelectorSelected;
            Form.Grid.Columns.Add(clpfullname);

            // Quantity is limited to ±1,000,000,000, shows blank for zero and is summed in the
            // footer; DoqtyChange blanks it on rows that have no material.
            GraspExpressionTextColumn clqty = new GraspExpressionTextColumn
            {
                Caption = "数量",
                DataField = "qty",
                DecimalScale = DitDefInfo.DitQty,
                TextAlign = HorizontalAlignment.Left,
                SummaryKind = ColumnSummaryKind.Sum,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = "qty",
                DisplayEmptyForZero = true,
                AllowSummary = true,
            };
            clqty.Change += DoqtyChange;
            Form.Grid.Columns.Add(clqty);

            // The unit name is a text column; double-clicking it opens the unit picker in
            // DoUnameClick.
            Column clUnit = HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0);
            clUnit.DoubleClick += DoUnameClick;
            Form.Grid.Columns.Add(clUnit);

            Form.Grid.Columns.Add(new TextColumn()
            {
                Caption = "备注",
                DataField = "comment",
                Width = new DataGridLength(120),
                MaxLength = 200
            });

            //商品编号选择方式
            (Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
            //商品名称选择方式
            (Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;
        }

        /// <summary>
        /// Clears a quantity typed into a row with no material code and no name, so a quantity
        /// cannot stand without a material.
        /// </summary>
        private void DoqtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                e.Value = string.Empty;
                return;
            }
            string pusercode = rowData.GetValue<string>("pusercode");
            string pfullname = rowData.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pusercode) && string.IsNullOrEmpty(pfullname))
            {
                e.Value = string.Empty;
                return;
            }
        }

        /// <summary>
        /// 物料选择方法
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Picker result. GetOnlyChiled filters the list before it is applied, and the cursor
            // then moves to the quantity cell.
            IHashObjectList ds = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            ds = SalesCommon.GetOnlyChiled(ds);
            AfterPTypeSelector(ds);
            Form.Grid.FocusSelectedRowColumn("qty");
        }
        /// <summary>
        /// 物料数据列表选择后事件
        /// </summary>
        internal void AfterPTypeSelector(System.Collections.IList data)
        {
            // Null or empty picks change nothing.
            if (data == null || data.Count == 0)
            {
                return;
            }

            // Captures the current row's quantity before the row is replaced, so the user's entry
            // survives a change of material.
            IHashObject currRow = Form.Grid.SelectedRowData;
            decimal currQty = 0;
            if (currRow != null && currRow.ContainsKey("qty"))
            {
                currQty = FormatData.GetHashObject<decimal>(currRow, "qty", 0);
            }
            else
            {
                // With no current quantity, the default is 1 when SysCon.QtyDefault is set, else
                // 0. This also keeps currRow from being dereferenced below when it is null or has
                // no qty.
                currQty = SysCon.QtyDefault ? 1 : 0;
            }

            // Multi-pick mode: every record with sonnum 0 becomes a new row, and the rows are
            // written from the selected index onward.
            if (multFlag)
            {
                HashObjectList ls = new HashObjectList();

                foreach (IHashObject row in data)
                {
                    if (row.GetValue<int>("sonnum") == 0)
                    {
                        IHashObject newrow = ToNewRow(row);
                        if (SysCon.QtyDefault)
                        {
                            // Example with QtyDefault set: a current qty of 3 gives the new row 3,
                            // a current 0 gives 1, and a current 1 keeps the 1 set by ToNewRow.
                            // Without QtyDefault, any nonzero current qty is copied; otherwise 0
                            // stays.
                            if (currQty != 1) newrow["qty"] = currRow["qty"];
                            if (currQty == 0) newrow["qty"] = 1;
                        }
                        else
                        {
                            if (currQty != 0) newrow["qty"] = currRow["qty"];
                        }
                        ls.Add(newrow);
                    }
                }
                AddGridData(ls);
                return;
            }
            // Single pick: only the first record replaces the selected row, with the same quantity
            // rule.
            IHashObject rs = ToNewRow(data[0] as HashObject);
            if (SysCon.QtyDefault)
            {
                if (currQty != 1) rs["qty"] = currRow["qty"];
                if (currQty == 0) rs["qty"] = 1;
            }
            else
            {
                if (currQty != 0) rs["qty"] = currRow["qty"];
            }
            Form.Grid.ModifySelectedRowData(rs);
        }

        internal void AddGridData(System.Collections.IList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            // The form is marked temporarily disabled while rows are written. It is re-enabled
            // both on normal exit and when CheckCanAppend throws, before the exception is
            // rethrown.
            Form.IsTemporaryDisabled = true;
            int rowIndex = Form.Grid.SelectedRowIndex;
            foreach (IHashObject rowData in list)
            {
                try
                {
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }
                // Records whether this material has no code, so that DoSelectionBeforeChanged does
                // not delete the row because of its empty code.
                rowData["pusercodeempty"] = rowData["pusercode"].ToString() == string.Empty;
                // Writes stop at row index 1000, and a row is changed only when that index already
                // exists. For example, with selected index 5, 7 rows and 4 picks, rows 5 and 6 are
                // filled and the other two picks are dropped, as long as the grid still has 7
                // rows.
                if (rowIndex >= 1000)
                {
                    break;
                }
                if (rowIndex <= (Form.Grid.RowCount - 1))
                {
                    Form.Grid.ModifyRowData(rowIndex, rowData, true);
                }
                rowIndex++;
            }
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// 点数据库数据生成一行新数据
        /// </summary>
        private IHashObject ToNewRow(IHashObject row)
        {
            // Copies id, name and code, starts the quantity at the default (1 or 0), and takes the
            // unit from ucode together with its display name.
            IHashObject newrow = new HashObject();
            newrow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            newrow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            newrow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            newrow["qty"] = SysCon.QtyDefault ? 1 : 0;
            newrow["unit"] = row.GetValue<int>("ucode");
            newrow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newrow.GetValue<string>("ptypeid"), newrow.GetValue<int>("unit"));
            // When barcodematch is 0, the most recently used unit for this material and bill type
            // replaces the unit, if the service returns one with a non-negative unit code.
            if (row.GetValue<int>("barcodematch", 0) == 0)
            {
                IHashObject unitNode = GetLastUnit(row);
                if (unitNode != null && unitNode.Count != 0 && unitNode.GetValue<int>("unit") >= 0)
                {
                    newrow["unit"] = unitNode.GetValue<int>("unit");
                    newrow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newrow.GetValue<string>("ptypeid"), newrow.GetValue<int>("unit"));
                }
            }
            return newrow;
        }

        /// <summary>
        /// 获取最近使用单位
        /// </summary>
        private IHashObject GetLastUnit(IHashObject rowData)
        {
            // Request for the last-unit lookup: cmode R plus this page's bill type, the material
            // id and the current unit. The reply is returned directly from the call.
            IHashObject obj = new HashObject();
            obj["cmode"] = "R";
            obj["vchtype"] = vchtype;
            obj["ptypeid"] = rowData.GetValue<string>("ptypeid");
            obj["ucode"] = rowData.GetValue<int>("ucode");
            obj = BillService.GetLastUnit(obj);
            return obj;
        }

        internal void DoUnameClick(object sender, EventArgs e)
        {
            //录入单
            if (PageParams.GetValue<BillOpenState>("bosState", BillOpenState.Browse) == BillOpenState.Browse)
            {
                return;
            }
            if (Form.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode")))
            {
                return;
            }
            // Opens the unit picker modally for this material.
            BillPtypeUnitAction action = new BillPtypeUnitAction();
            action.PageParams["ptypeid"] = rowdata["ptypeid"];
            action.PageParams["pfullname"] = rowdata["pfullname"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject selectData = action.Form.Grid.SelectedRowData;//取客户端所选的数据
                // A unit with a rate of zero or less closes the picker and raises an error through
                // CheckError. Otherwise the chosen unit name, code and rate are written back to
                // the row.
                if (selectData.GetValue<decimal>("urate", 0) <= 0)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
                }
                int ucode = selectData.GetValue<int>("ucode", 0);
                rowdata["uname"] = selectData["unit1"];
                rowdata["unit"] = ucode;
                rowdata["urate"] = selectData["urate"];
                Form.Grid.ModifySelectedRowData(rowdata);
            };
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Keeps the shared selector mode and multFlag in step with the row the user moved to.
            if (Form.Grid.SelectedRowData != null)
            {
                if (string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pfullname"))
                    && string.IsNullOrEmpty(Form.Grid.SelectedRowData.GetValue<string>("pusercode")))
                {
                    // Empty row: code search is added and multi-pick is enabled.
                    ptypeMode.Units.Add(SelectorUnit.UserCodeSrarch);
                    multFlag = true;
                }
                else
                {
                    bool lookCancel1 = true;
                    bool lookCancel2 = true;
                    bool lookCancel3 = true;

                    multFlag = false;
                    // Removes NewMode and UserCodeSrarch repeatedly until neither removal
                    // succeeds, clearing every copy added by earlier selections. For example, two
                    // copies of UserCodeSrarch take two passes, and a third pass finds nothing and
                    // ends the loop.
                    while (lookCancel1)
                    {
                        lookCancel2 = ptypeMode.Units.Remove(SelectorUnit.NewMode);
                        lookCancel3 = ptypeMode.Units.Remove(SelectorUnit.UserCodeSrarch);
                        lookCancel1 = lookCancel2 ? true : lookCancel3;
                    }
                }
                return;
            }

            // No selected row: the code-search and new-entry units are added and multi-pick is
            // enabled.
            ptypeMode.Units.Add(SelectorUnit.UserCodeSrarch);
            ptypeMode.Units.Add(SelectorUnit.NewMode);
            multFlag = true;
        }

        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Tidies the row before the selection leaves it: a row with neither code nor name is
            // cleared, a row with only one of them is deleted, and a complete row is kept.
            DataGrid grid = sender as DataGrid;
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            string pcode = rowData.GetValue<string>("pusercode");
            string pfullName = rowData.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pcode) && string.IsNullOrEmpty(pfullName))
            {
                rowData.Clear();
                grid.ModifySelectedRowData(rowData);
                return;
            }

            if (string.IsNullOrEmpty(pcode) || string.IsNullOrEmpty(pfullName))
            {
                if (string.IsNullOrEmpty(pcode))
                {
                    // Exception: a row whose material has no code (flagged pusercodeempty by
                    // AddGridData) but has a name is kept.
                    if (rowData.GetValue<bool>("pusercodeempty", false) && string.IsNullOrEmpty(pfullName) == false)
                    {
                        return;
                    }
                }

                grid.DeleteSelectedRow();
                return;
            }
        }
        #endregion


        #region 界面按键
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic for this page.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm("BOM清单录入");
        }

        #region 保存/退出按键方法

        internal void DoSure(object sender, EventArgs e)
        {
            // A toolbar save keeps the page open: after saving, a new bill resets the page and
            // other states close it.
            IsCloseForm = false;
            SaveData();
        }
        /// <summary>
        /// Set by the save choice in DoCloseing, so the page closes once saving finishes.
        /// </summary>
        public bool IsCloseForm;
        public void SaveData()
        {
            #region 检查资料
            // Validation stops the save before anything is sent.
            if (!CheckData())
            {
                return;
            }
            #endregion
            // Header values come from the form's saved data keys. Unit is sent as 0, and the ret*
            // entries are sent as zero or empty.
            IHashObject Rowdata = Form.SaveData();//表单数据
            IHashObject curBillData = new HashObject();
            curBillData["OperId"] = UserInfo.UserID;
            curBillData["vchcode"] = vchcode;
            curBillData["BOMFullname"] = Rowdata.GetValue<string>("bomfullname", string.Empty);
            curBillData["BomUsercode"] = Rowdata.GetValue<string>("bomusercode", string.Empty);
            curBillData["BMTypeid"] = Rowdata.GetValue<string>("bmtypeid", string.Empty);
            curBillData["PtypeId"] = Rowdata.GetValue<string>("ptypeid", string.Empty);
            curBillData["Unit"] = 0;
            curBillData["Qty"] = FormatData.GetHashObject<decimal>(Rowdata, "qty", 0);
            curBillData["Comment"] = Rowdata.GetValue<string>("summary", string.Empty);
            curBillData["retVchcode"] = 0;
            curBillData["retOut"] = 0;
            curBillData["retMsg"] = string.Empty;

            Service.BomNdxInsert(curBillData, result =>
            {
                // Any result other than 0 raises the returned message. A returned id of 0 stops
                // the save before any detail row is touched.
                int iRes = result.GetValue<Int32>("result", -1);
                UIUtils.CheckError(iRes != 0, result.GetValue<string>("@retMsg", string.Empty));
                vchcode = result.GetValue<int>("@retvchcode", 0);
                if (vchcode == 0)
                {
                    return;
                }
                // Existing detail rows for this id are deleted first, then every grid row with a
                // material id is inserted again, so after a full run the stored details match the
                // grid.
                Service.BomDeleteDetail(vchcode, () =>
                {
                    //获取Grid中所有变动行的数据
                    IList modifiedRowsList = Form.Grid.SaveData();
                    //循环获取所有变动行的表单数据
                    foreach (IHashObject gridRowData in modifiedRowsList)
                    {
                        // Rows without a material id are skipped.
                        string ptypeid = gridRowData.GetValue<string>("ptypeid", string.Empty);
                        if (string.IsNullOrEmpty(ptypeid))
                        {
                            continue;
                        }
                        int Unit = gridRowData.GetValue<int>("unit", 0);
                        // Every detail row is inserted with Dlyorder 0.
                        int Dlyorder = 0;
                        decimal Qty = FormatData.GetHashObject<decimal>(gridRowData, "qty", 0);
                        string Comment = gridRowData.GetValue<string>("comment", string.Empty);

                        IHashObject GridData = new HashObject();
                        GridData["OperId"] = UserInfo.UserID;
                        GridData["VchType"] = vchtype;
                        GridData["vchcode"] = vchcode;
                        GridData["PtypeId"] = ptypeid;
                        GridData["Unit"] = Unit;
                        GridData["Qty"] = Qty;
                        GridData["Comment"] = Comment;
                        GridData["Dlyorder"] = Dlyorder;
                        GridData["CopySdlyorder"] = 0;
                        GridData["retOut"] = 0;
                        GridData["retMsg"] = string.Empty;
                        // Each detail insert returns its result directly, and a nonzero result
                        // raises its message through CheckError.
                        var detailResult = Service.BomDetailInsert(GridData);
                        int result1 = detailResult.GetValue<Int32>("result", -1);
                        UIUtils.CheckError(result1 != 0, detailResult.GetValue<string>("@retMsg", string.Empty));
                    }
                    // Printing happens only when the print flag is 1 and the print-before-save
                    // setting is on; the flag is then set to 2.
                    if (Convert.ToString(Form.IsPrintPost.Value) == "1" && SysCon.PrintBeforeSave == true)
                    {
                        Form.IsPrintPost.Value = 2;
                        Form.XWPrint.DoClick();
                    }
                    // A close requested from DoCloseing ends here. Otherwise a new bill is reset
                    // for the next entry, and an edit or copy closes the page.
                    if (IsCloseForm)
                    {
                        Form.Close(true);
                        return;
                    }
                    if (billOpenState == BillOpenState.New)
                    {
                        // Resets to a fresh page while billOpenState stays New, so LoadBillData
                        // applies the list-type defaults again.
                        vchcode = 0;
                        FormClear();
                        LoadBillData();
                    }
                    else
                    {
                        Form.Close(true);
                    }
                });
            });
        }

        private bool CheckData()
        {
            // Reads the header and the grid once for the whole validation.
            IHashObject rowdata = Form.SaveData();//表单数据
            IList curgriddata = Form.Grid.SaveData();//表格数据

            // Required header controls, checked in this order; the first empty one is named in the
            // alert and receives focus.
            IList<EditBase> eb = new List<EditBase>();
            eb.Add(Form.BomFullName);
            eb.Add(Form.BomUserCode);
            eb.Add(Form.pfullname);
            eb.Add(Form.pusercode);
            eb.Add(Form.bomname);
            eb.Add(Form.Qty);
            foreach (EditBase edit in eb)
            {
                if (string.IsNullOrEmpty(edit.Text))
                {
                    UIUtils.CheckAlert(true, String.Format("{0}不能为空!", edit.Label));
                    edit.Focus(true);
                    return false;
                }
            }
            // Index used to select the failing grid row; it advances only for rows that carry a
            // material id.
            int pos = 0;
            string ptypeid = rowdata.GetValue<string>("ptypeid", string.Empty);
            string pfullname = rowdata.GetValue<string>("pfullname", string.Empty);
            string bomType = rowdata.GetValue<string>("bmtypeid", string.Empty);
            string bomtypefullname = rowdata.GetValue<string>("bmfullname", string.Empty);
            string bomUserCode = rowdata.GetValue<string>("bomusercode", string.Empty);
            string bomFullName = rowdata.GetValue<string>("bomfullname", string.Empty);
            //检查清单类别
            if (string.IsNullOrEmpty(bomType))
            {
                UIUtils.CheckAlert(true, String.Format("{0}错误，重新选择！", Form.bomname.Label));
                Form.bomname.Focus(true);
                return false;
            }
            //检查数量
            if (rowdata.GetValue<int>("qty", 0) == 0)
            {
                // Quantity is read as an int here, so zero and negative values are rejected before
                // any server check.
                UIUtils.CheckAlert(true, String.Format("{0}不能为零！", Form.Qty.Label));
                Form.Qty.Focus(true);
                return false;
            }
            if (rowdata.GetValue<int>("qty", 0) < 0)
            {
                UIUtils.CheckAlert(true, "不能录入负数和零");
                Form.Qty.Focus(true);
                return false;
            }
            //检查父商品是否已经删除
            if (Service.Ischeckdel("P", ptypeid))
            {
                // Each server check below stops at the first failure, shows an alert and focuses
                // the field involved.
                UIUtils.CheckAlert(true, String.Format("【{0}】该商品已经被删除,不能存盘！", pfullname));
                Form.pfullname.Focus(true);
                return false;
            }
            //检查父商品是否已经被分类
            if (Service.Ischeckcalss("P", ptypeid))
            {
                UIUtils.CheckAlert(true, String.Format("【{0}】该商品已经被分类,不能存盘！", pfullname));
                Form.pfullname.Focus(true);
                return false;
            }
            //检查类型是否存在
            if (Service.IsExistBomTypeID(bomType) == false)
            {
                UIUtils.CheckAlert(true, String.Format("【{0}】不存在，重新选择！", bomtypefullname));
                Form.bomname.Focus(true);
                return false;
            }
            //Add检测当前的清单是否存在
            if (vchcode != 0 && Service.IsExistBOM_Ndx(vchcode) == false)
            {
                UIUtils.CheckAlert(true, "该清单不存在，可能已经被删除！");
                return false;
            }
            //检测清单代码是否重复
            if (Service.IsRepeatRec("Bom_Ndx", "BomUsercode", bomUserCode, "c", String.Format("and vchcode <> '{0}'", vchcode)) == true)
            {
                // The uniqueness test excludes the current bill by vchcode, so re-saving an
                // existing bill does not collide with itself. The one-list-per-parent check below
                // uses the same filter.
                UIUtils.CheckAlert(true, "清单编号重复！");
                Form.BomUserCode.Focus(true);
                return false;
            }
            //检查这个父商品是否存在BOM清单(不能有两张BOM单同一个父商品)
            if (Service.IsRepeatRec("Bom_Ndx", "PtypeId", ptypeid, "c", String.Format("and vchcode <> '{0}'", vchcode)) == true)
            {
                //检查父商品是否已经有了BOM清单
                UIUtils.CheckAlert(true, String.Format("【{0}】该商品已经有BOM清单，请重新选择商品。", pfullname));
                Form.pfullname.Focus(true);
                return false;
            }

            // A grid with no rows cannot be saved.
            if (((IList)curgriddata).Count == 0)
            {
                UIUtils.CheckAlert(true, "表格无有效数据！");
                this.Form.Grid.Focus();
                return false;
            }
            foreach (IHashObject gridRowData in (IList)curgriddata)
            {
                string rowptypeid = gridRowData.GetValue<string>("ptypeid", string.Empty);
                string rowfullname = gridRowData.GetValue<string>("pfullname", string.Empty);
                int unit = FormatData.GetHashObject<Int32>(gridRowData, "unit", 0);
                decimal qty = FormatData.GetHashObject<decimal>(gridRowData, "qty", 0);
                decimal rate = FormatData.GetHashObject<decimal>(gridRowData, "urate", 0);
                if (!string.IsNullOrEmpty(rowptypeid))
                {
                    // A component may not be the parent material itself.
                    if (rowptypeid == ptypeid)
                    {
                        UIUtils.CheckAlert(true, String.Format("物料【{0}】不能与清单父商品相同！", rowfullname));
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    if (Service.Ischeckdel("P", rowptypeid))
                    {
                        UIUtils.CheckAlert(true, String.Format("物料【{0}】已经被删除,不能存盘！", rowfullname));
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    if (Service.Ischeckcalss("P", rowptypeid))
                    {
                        UIUtils.CheckAlert(true, String.Format("物料【{0}】已经被分类,不能存盘", rowfullname));
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    // A unit of 0 skips the unit existence check.
                    if (unit != 0 && Service.IsExistUnit(rowptypeid, unit) == false)
                    {
                        UIUtils.CheckAlert(true, "物料单位不存在,不能存盘！");
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    //检查商品是否可以存在BOM清单(a的子商品有b清单，b又有此商品的清单)
                    //检查商品(a的子商品有b清单，b又有此商品的清单)
                    string cpuid = string.Empty;
                    // Asks the server whether the component and the parent would loop through
                    // existing lists; the list code it reports is shown in the alert.
                    IHashObject obj = new HashObject();
                    obj["vchcode"] = vchcode;
                    obj["ptypeid"] = ptypeid;
                    obj["rowptypeid"] = rowptypeid;
                    obj["BomUsercode"] = cpuid;

                    IHashObject result = Service.IsExistBomNdxDetail(obj);
                    bool needCheck = result.GetValue<bool>("result");
                    cpuid = result.GetValue<string>("BomUsercode", string.Empty);
                    if (needCheck)
                    {
                        UIUtils.CheckAlert(true, String.Format("该商品为父商品的父商品，请重新选择。\nBOM清单【{0}】父商品已存在物料【{1}】", cpuid, rowfullname));
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }


                    // Each component needs a positive quantity.
                    if (qty <= 0)
                    {
                        UIUtils.CheckAlert(true, "数量不能为零或负数！");
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    if (CalcRunner.CalcBaseQty(qty, rate) < 0)
                    {
                        UIUtils.CheckError(true, String.Format("第{0}行录入错误，数量或换算出来的基本单位数量为0！", (pos + 1)));
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = pos;
                        return false;
                    }
                    pos++;
                }
            }
            return true;
        }
        #endregion
        #region 退出按键
        internal void DoCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is always cancelled first. The page then closes itself through
            // Form.Close(true) only when it is browsing, the grid has no rows, or the user chooses
            // to discard.
            e.Cancel = true;
            this.Form.Grid.Focus();
            IList griddata = Form.Grid.SaveData();
            if (billCurrentState == BillCurrentState.Browse || griddata.Count == 0)
            {
                Form.Close(true);
                return;
            }
            string MsgBoxInfo = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] S = { "保存单据(S)", "废弃退出(C)" };
            // Choice 0 saves with IsCloseForm set, so the page closes after a successful save; 1
            // discards and closes; -1 (ESC) returns to the grid.
            GraspMessageBox.Ask(MsgBoxInfo, "单据提示", S, MsgBoxTypeEnum.YesNoCancel, 0, true, result =>
            {
                if (result == 0) //保存单据
                {
                    IsCloseForm = true;
                    SaveData();
                }
                else if (result == 1) //废弃退出
                {
                    Form.Close(true);
                }
                else if (result == -1) //返回编辑
                {
                    Form.Grid.Focus();
                }
            });
        }
        #endregion
        internal void DoKeyCtrlU(object sender, EventArgs e)
        {
            // Unit-switch shortcut: it needs a selected row and an editable bill. The service
            // reply replaces the row's unit name, code and rate, and an empty reply changes
            // nothing.
            if (Form.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (billCurrentState == BillCurrentState.Browse)
            {
                return;
            }
            BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid",string.Empty), rowdata.GetValue<string>("uname"), "C", selectData =>
            {
                if (selectData == null || selectData.Count == 0)
                {
                    return;
                }
                int ucode = selectData.GetValue<int>("ucode", 0);
                rowdata["uname"] = selectData["uname"];
                rowdata["unit"] = ucode;
                rowdata["urate"] = selectData["urate"];
                Form.Grid.ModifySelectedRowData(rowdata);
            });
        }

        internal void DoQtyChange(object sender, EventArgs e)
        {
            // The header quantity cannot be blank or below 1. For example, "" or "0.5" becomes
            // "1", while "2.5" stays.
            if (string.IsNullOrEmpty(Form.Qty.Text))
            {
                Form.Qty.Text = "1";
                return;
            }
            decimal Qty = Convert.ToDecimal(Form.Qty.Text);
            if (Qty < 1)
            {
                Form.Qty.Text = "1";
                return;
            }
        }
        internal void DoKeyInsert(object sender, EventArgs e)
        {
            // Browse pages cannot insert rows. Focus moves to the Quit control before the deferred
            // insert of an empty row at the current index, which is then reselected and focused.
            if (billOpenState == BillOpenState.Browse)
            {
                return;
            }
            this.Form.Quit.Focus();
            Form.Dispatcher.BeginInvoke(() =>
            {
                int newrowindex = Form.Grid.SelectedRowIndex;
                Form.Grid.InsertRowData(newrowindex, new HashObject());
                Form.Grid.SelectedRowIndex = newrowindex;
                Form.Grid.Focus();
            });
        }
        internal void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Adds an operator field to the printed header and fills it with the current user's
            // name, creating the data object when none is supplied.
            e.AddMasterField("操作员", "operatorname", true);
            IHashObject data = e.Data;
            if (data == null)
            {
                data = new HashObject();
            }
            data["operatorname"] = UserInfo.UserName;
            e.Data = data;
        }
        #endregion



    }
}
