/*
 * Runs a grid page that lists one kind of base record, picked by the "cmode" page parameter, and
 * lets the user filter it, see a selected row's class path and open an edit dialog.
 * AppendGridColumns adds mode-specific columns, and InitPage builds the buttons, the "ClassPath"
 * label and the grid event wiring, then attaches the cell text handlers. DoChangeView checks the
 * edit permission and passes a parameter object to EditPageAction, which opens the dialog. The
 * dialog's close handlers log the action or refresh the grid, and DoAfterDataBind then uses the
 * stored status, page index and static rowIndex to reselect a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Base;

namespace CarpaClient.Report
{
	public class BaseInfoSelectReport : ReportPage<GetBaseGroupServiceProxy>
	{

        /// <summary>
        /// Static, so every instance of this page shares it. EditPageAction sets it from the
        /// selected row, and DoAfterDataBind moves it and selects that row after a refresh.
        /// </summary>
        public static int rowIndex = 0;

        /// <summary>
        /// Held per instance; AppendGridColumns, InitPage, DoQuery and DoGetGoodsPath set it from
        /// this page's "cmode" page parameter, and Limit, ColumnsDisplay and DoSelectionChanged
        /// read it.
        /// </summary>
        string pageMode = string.Empty;

        /// <summary>
        /// Only forwards to the base; InitPage calls it as its last step.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            // Any mode not listed, including an empty or missing "cmode", leaves this at 0. The
            // values for "P", "B" and "E" match the numbers CheckLimit uses for ptype, btype and
            // etype.
            int limit = 0;
            switch (pageMode)
            {
                case "A1":
                    limit = 361;
                    break;
                case "A2":
                    limit = 359;
                    break;
                case "A3":
                    limit = 360;
                    break;
                case "A4":
                    limit = 358;
                    break;
                case "A5":
                    limit = 357;
                    break;
                case "P":
                    limit = 351;
                    break;
                case "B":
                    limit = 352;
                    break;
                case "E":
                    limit = 353;
                    break;
                case "K":
                    limit = 354;
                    break;
                case "R":
                    limit = 356;
                    break;
                case "D":
                    limit = 355;
                    break;
                case "M":
                    limit = 413;
                    break;
                case "Z":
                    limit = 382;
                    break;
            }
            return limit;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Browse;
        }

        /// <summary>
        /// Looks up columns by name and attaches text handlers, so it relies on AppendGridColumns
        /// having added them. "PtypeType" is the ColumnName set in AddPtypeColumns, and the "B"
        /// columns come from AddBtypeColumns. Other modes get no handlers.
        /// </summary>
        void ColumnsDisplay()
        {
            switch (pageMode)
            {
                case "P":
                    {
                        TextColumn columnType = (TextColumn)MainForm.Grid.Columns["PtypeType"];
                        columnType.GetDisplayText += PtypetypeColumnGetDisplayText;
                    }
                    break;
                case "B":
                    {
                        TextColumn columnType = (TextColumn)MainForm.Grid.Columns["prdisname"];
                        columnType.GetDisplayText += PrdisnameGetDisplayText;


                        TextColumn columnType1 = (TextColumn)MainForm.Grid.Columns["gatherbtypeid"];
                        columnType1.GetDisplayText += GatherBtypeIdGetDisplayText;
                    }
                    break;
            }
        }

        void IsstopGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            e.Text = e.Text == "1" ? "停用" : string.Empty;
        }

        void PtypetypeColumnGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // An empty ptypeid keeps its empty text. A non-empty id is looked up in the cache for
            // its "ptypetype" value, which is read twice. Any value other than "0" or "1" leaves
            // the raw id showing.
            if (string.IsNullOrEmpty(e.Text))
                return;
            if(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", e.Text, "ptypetype").ToString() == "0")
            {
                e.Text = "库存商品";
            }
            else if(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", e.Text, "ptypetype").ToString() == "1")
            {
                e.Text = "服务/劳务";
            }
        }
        void PrdisnameGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Does nothing while the grid has no rows. Only an exact empty string becomes "无"; a
            // null text is not equal to string.Empty and stays null.
            if (MainForm.Grid.DataSource.Count <= 0)
                return;
            if (e.Text == string.Empty)
            {
                e.Text = "无";
            }
        }

        void GatherBtypeIdGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (MainForm.Grid.DataSource.Count == 0)   
                return;
            // Swaps a non-empty settlement unit id for that unit's "bfullname" from the btype
            // cache. An empty id stays blank.
            if(e.Text != string.Empty)
            {
                e.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", e.Text, "bfullname").ToString();
            }
        }

		protected override IList<Column> AppendGridColumns()
		{
            IList<Column> columns = new List<Column>();

            // Only modes "P" and "B" add extra columns; any other mode returns an empty list. The
            // mode is kept here already, as Limit() runs before InitPage.
            pageMode = PageParams.GetValue<string>("cmode");
            switch (pageMode)
            {
                case "P":
                    AddPtypeColumns(columns);
                    break;
                case "B":
                    AddBtypeColumns(columns);
                    break;
            }

            return columns;
		}

        static void AddBtypeColumns(IList<Column> columns)
        {
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname,areatypeidname", "", "btypeid", true, true,"*@#$%8",false));
            columns.Add(HHColumn.TextColumn("适用价格", "prdisname", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("结算单位", "gatherbtypeid", SysCon.GetSysCon(76), true, HorizontalAlignment.Left));

            // Maps stored 0 to blank text and 1 to "停用", so only stopped records show a status.
            columns.Add(new DropDownColumn { Caption = "状态", DataField = "isstop", ListItems = "0=,1=停用" });

            columns.Add(HHColumn.TextColumn("", "sonnum", false, true, HorizontalAlignment.Left));
        }

        void AddPtypeColumns(IList<Column> columns)
        {
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true,"*@#$%8",false));
            columns.Add(HHColumn.PPtypeColumn( "ppusercode,ppfullname", "", "pptypeid", true, true));

            // Number formatting is turned off for the unit relation column before it is added.
            var unitRate = (XWNumberColumn)HHColumn.UnitRateColumn("单位关系", "unitrate1", true, true);
            unitRate.AllowDisplayNumberFormat = false;
            columns.Add(unitRate);
            
            // Adds one read-only price column for each row the service returns. The caption is the
            // row's prdisname and the field is "f" plus its prtypeid; for example, a prtypeid of
            // "3" binds to "f3". Zero prices show as empty.
            var data = Service.GetPriceColumn();
            foreach (IHashObject item in data)
            {
                var column = new NumberColumn();
                column.DecimalScale = DitDefInfo.DitPrice;
                column.TextAlign = HorizontalAlignment.Left;
                column.Caption = item.GetValue<string>("prdisname");
                column.DataField = "f" + item.GetValue<string>("prtypeid");
                column.IsReadOnly = true;
                column.DisplayEmptyForZero = true;
                columns.Add(column);
            }

            columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));

            columns.Add(HHColumn.PtypeColumn("basebarcode", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(new DropDownColumn { Caption = "状态", DataField = "isstop", ListItems = "0=,1=停用" });
            columns.Add(HHColumn.TextColumn("有无图片", "graph", true, true, HorizontalAlignment.Left));

            // These two check-mark columns are visible only for one TraDevVersion value each (3
            // and 4). The weight column is always visible.
            columns.Add(HHColumn.BoolColumn("管理序列号", "casnmancode", "√", "", SysData.TraDevVersion == 3, true));
            columns.Add(HHColumn.BoolColumn(string.Format("{0}管理", SysData.KwTypeName), "kwmancode", "√", "", SysData.TraDevVersion == 4, true));
            columns.Add(HHColumn.BoolColumn("称重商品", "isweight", "√", "", true, true));

            // Binds to ptypeid, not to a type field. PtypetypeColumnGetDisplayText receives the id
            // and replaces it with the looked-up type text.
            columns.Add(new TextColumn
            {
                Caption = "商品属性",
                DataField = "ptypeid",
                IsReadOnly = true,
                ColumnName = "PtypeType"
            });

            // Visible only when TraDevVersion is 2. Stored values 0, 1 and 2 show as blank,
            // "管理明细码" and "大码进细码出".
            columns.Add(new DropDownColumn { 
                Caption = "细码管理", 
                DataField = "capgmancode", 
                IsReadOnly = true, 
                IsVisible = (SysData.TraDevVersion == 2), 
                ColumnName = "capgmancode",
                Items = 
                { 
                    new ListItem { Text = "", Value = 0 }, 
                    new ListItem { Text = "管理明细码", Value = 1 }, 
                    new ListItem { Text = "大码进细码出", Value = 2 } 
                } 
            });
        }

        internal void DoGetGoodsPath(object sender, EventArgs e)
        {
            // Does nothing when no row is selected. Otherwise it reads the "<type>id" field that
            // GetBaseType names from the selected row and writes that record's full path into the
            // "ClassPath" label made in InitPage.
            if (MainForm.Grid.SelectedRowIndex < 0)
                return;
            pageMode = PageParams.GetValue<string>("cmode");

            MainForm.FindControl<Label>("ClassPath").Label = GetBasicInformation.GetBaseFullPath(MainForm.Grid.SelectedRowData.GetValue<string>(GetBaseType(pageMode)), pageMode);
        }

        internal void DoQuery(object sender, EventArgs e)
        {
            // Opens the condition dialog for the current mode with flags "V". On Ok, its "custom"
            // value is copied into this page's parameters, and the grid pager is refreshed with
            // them.
            pageMode = PageParams.GetValue<string>("cmode");
            
            //弹出参数窗体
            var action = new BaseInfoSelectAction();
            action.PageParams["cmode"] = pageMode;
            action.PageParams["flags"] = "V";
            action.ExecuteModal();
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                PageParams["custom"] = action.PageParams.GetValue<string>("custom");
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
            };
        }

        string GetBaseType(string mode)
        {
            // The mode must be a key of the base-type map. The mapped name gets "id" appended; a
            // mode mapped to "ptype" yields the field "ptypeid".
            IDictionary<string, string> baseType = GetBasicInformation.GetBaseType();
            return baseType[mode] + "id";
        }

        internal void DoChangeView(object sender, EventArgs e)
        {
            // Runs from the Modify button and from a row double-click. It needs a selected row and
            // edit permission (flag 1) in CheckLimit, or it does nothing.
            if (MainForm.Grid.SelectedRowIndex < 0)
                return;
            //权限不够，不允许编辑
            if (!CheckLimit(OperatorLimit.Edit, 1))
                return;
            string mode = PageParams.GetValue<string>("cmode");
            string currentTypeId = MainForm.Grid.SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode));
            string parId = GetBasicInformation.GetBaseParid(currentTypeId);

            IHashObject hashobject = new HashObject();
            hashobject["flag"] = "son";
            hashobject["rowIndex"] = MainForm.Grid.SelectedRowIndex;
            hashobject["mode"] = BaseTypePageStatus.Edit; // 编辑
            // A record without a parent id is sent with "00000" as its parent.
            hashobject["parid"] = (parId == "" ? "00000" : parId);
            hashobject["typeid"] = currentTypeId;
            hashobject["readonly"] = false;
            // In mode "P", a record whose parent id starts with "99999" opens read-only.
            if (mode == "P" && parId.StartsWith("99999"))
                hashobject["readonly"] = true;//不可修改父类

            EditPageAction(
                hashobject,
                GetBasicInformation.GetParamMode(mode),
                BaseTypePageStatus.Edit
                );
        }

        public void EditPageAction(IHashObject obj, string mode, BaseTypePageStatus status)
        {
            // The status and static rowIndex are stored before any dialog opens, so
            // DoAfterDataBind can reselect a row later. A mode other than "P" or "B" opens
            // nothing, but these values are still set.
            PageParams["status"] = status;
            rowIndex = obj.GetValue<int>("rowIndex");

            //弹出编辑窗体
            switch (mode)
            {
                case "P":
                    //显示商品页面..
                    PtypeEditAction ptypeEditAction = new PtypeEditAction();
                    ptypeEditAction.TargetForm = MainForm;
                    ptypeEditAction.PageParams = obj;
                    ptypeEditAction.Status = status;
                    // The product dialog's Ok refreshes the grid through PtypeInfoDoOk. The unit
                    // dialog's Cancel goes to ActionClosed instead.
                    ptypeEditAction.Form.Ok += PtypeInfoDoOk;
                    ptypeEditAction.ExecuteModal();

                    break;
                case "B":
                    //显示单位页面..
                    BtypeEditAction btypeEditAction = new BtypeEditAction();
                    btypeEditAction.TargetForm = MainForm;
                    btypeEditAction.PageParams = obj;
                    btypeEditAction.Status = status;
                    btypeEditAction.Form.Cancel += new EventHandler<System.ComponentModel.CancelEventArgs>(ActionClosed);
                    btypeEditAction.ExecuteModal();

                    break;
            }
        }

        internal void ActionClosed(object sender, EventArgs e)
        {
            // Writes a log entry that names the operation kept in "status". It then sets status to
            // -1, so the next DoAfterDataBind returns without moving the selection.
            int status = PageParams.GetValue<int>("status");
            switch ((BaseTypePageStatus)status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.AddSame:
                    BusinessComm.WriteLog(MainForm.Title, "新增", "", 0);
                    break;
                case BaseTypePageStatus.Edit:
                    BusinessComm.WriteLog(MainForm.Title, "修改", "", 0);
                    break;
                case BaseTypePageStatus.AddSon:
                    BusinessComm.WriteLog(MainForm.Title, "分类", "", 0);
                    break;
            }
            PageParams["status"] = -1;
        }

        internal void PtypeInfoDoOk(object sender, EventArgs e)
        {
            // Saves the selected row and the current page index before refreshing. DoAfterDataBind
            // reads "pageIndex" to go back to that page.
            PageParams["rowIndex"] = MainForm.Grid.SelectedRowIndex;
            PageParams["pageIndex"] = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.Refresh();
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {

            if (MainForm.Grid.SelectedRowIndex < 0)
            {
                // With no selection the path label is cleared. A selected row with an empty code
                // also shows an empty label, without a path lookup.
                MainForm.FindControl<Label>("ClassPath").Label = string.Empty;
                return;
            }
            // Uses this page's pageMode, so the path follows the mode that was last set on the
            // page.
            var currentCode = MainForm.Grid.SelectedRowData.GetValue<string>(GetBaseType(pageMode));
            MainForm.FindControl<Label>("ClassPath").Label = string.IsNullOrEmpty(currentCode)
                                                                     ? ""
                                                                     : GetBasicInformation.GetBaseFullPath(currentCode, pageMode);
        }

        /// <summary>
        /// 刷新后定位。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // A missing status reads as -1, the same as the reset in ActionClosed; both mean there
            // is no selection to restore.
            int status = PageParams.GetValue<int>("status", -1);
            if (status == -1)
                return;

            int pageIndex = PageParams.GetValue<int>("pageIndex", -1);
            // A saved page index is applied first, then cleared to -1, and the call returns
            // without selecting a row. The row is selected on a later call, when pageIndex reads
            // -1. If rowIndex equals PagerNumericButtonCount - 1, the page moves forward: with a
            // count of 10, a rowIndex of 9 on page 2 becomes page 3 and rowIndex -1.
            if (pageIndex != -1)
            {
                if (rowIndex == MainForm.Grid.PagerNumericButtonCount - 1)
                {
                    pageIndex += 1;
                    rowIndex = -1;
                }
                MainForm.Grid.Pager.PageIndex = pageIndex;
                PageParams["pageIndex"] = -1;
                return;
            }
            // After an add, the selection moves down one row unless it is already at
            // PagerNumericButtonCount - 1. With a count of 10, a rowIndex of 3 selects row 4.
            if (status == (int)BaseTypePageStatus.Add ||
                status == (int)BaseTypePageStatus.AddSame ||
                    status == (int)BaseTypePageStatus.AddSon)
            {
                if (rowIndex < MainForm.Grid.PagerNumericButtonCount - 1)
                    rowIndex += 1;
            }
            MainForm.Grid.SelectedRowIndex = rowIndex;
        }

        bool CheckLimit(OperatorLimit baseLimit, int flag)
        {
            // Maps "cmode" to a base-type name and checks a fixed permission number for btype,
            // etype and ptype. Any other type returns false, so DoChangeView opens no editor for
            // it.
            IDictionary<string, string> baseType = GetBasicInformation.GetBaseType();
            string mode = baseType[PageParams.GetValue<string>("cmode")];
            switch (mode)
            {
                case "btype":
                    if (LimitUtils.Limit(352, baseLimit, flag))
                        return true;
                    break;
                case "etype":
                    if (LimitUtils.Limit(353, baseLimit, flag))
                        return true;
                    break;
                case "ptype":
                    if (LimitUtils.Limit(351, baseLimit, flag))
                        return true;
                    break;
            }
            return false;
        }

        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            // Hides the tree view before every bind of the grid.
            MainForm.BaseInfoTreeView.IsVisible = false;
        }

        public override string HelpFileName()
        {
            // InitPage builds the title as the page title plus "查询". This maps the title "单位信息查询"
            // to the help name "单位信息"; any other title is used as the help name unchanged.
            if (this.Form.Title == "单位信息查询")
            {
                return "单位信息";
            }
            return this.Form.Title;
        }

        protected override void InitPage()
        {
            pageMode = base.PageParams.GetValue<string>("cmode");

            // The "ClassPath" name given below is the one DoGetGoodsPath and DoSelectionChanged
            // look up with FindControl. Each control is added both to MainForm.Controls and to a
            // toolbar row.
            MainForm.FirstLeft.Items.Insert(0, new HSpacer { Width = 20 });
            Form.Title = GetBasicInformation.GetPageTitle(pageMode) + "查询";
            MainForm.PageTitle.Text = Form.Title;

            MainForm.SecondLeft.Items.Add(new HSpacer { Width = 20 });

            var button_goodstype = new Button();
            button_goodstype.Text = "分类路径";
            button_goodstype.Name = "GoodsPath";
            button_goodstype.Width = 65;
            button_goodstype.Click += DoGetGoodsPath;
            MainForm.Controls.Add(button_goodstype);
            MainForm.SecondLeft.Items.Add(button_goodstype);

            var spacer = new HSpacer();
            spacer.Width = 5;
            MainForm.SecondLeft.Items.Add(spacer);

            var goodstypepath = new Label();
            goodstypepath.Name = "ClassPath";
            MainForm.Controls.Add(goodstypepath);
            MainForm.SecondLeft.Items.Add(goodstypepath);

            var button_query = new Button();
            button_query.Text = "查询条件";
            button_query.Name = "Query";
            button_query.Width = 65;
            button_query.Click += DoQuery;
            MainForm.Controls.Add(button_query);
            MainForm.BottomLeft.Items.Add(button_query);

            var button_modify = new Button();
            button_modify.Text = "修改";
            button_modify.Name = "Modify";
            button_modify.Width = 65;
            button_modify.Click += DoChangeView;
            MainForm.Controls.Add(button_modify);
            MainForm.BottomLeft.Items.Add(button_modify);


            // A hidden cancel button is placed in the bottom-right row.
            var button_quit = new CancelButton();
            button_quit.IsVisible = false;
            MainForm.Controls.Add(button_quit);
            MainForm.BottomRightRight.Items.Add(button_quit);

            MainForm.Grid.RowDoubleClick += DoChangeView;
            MainForm.Grid.BeforeDataBind += DoBeforDataBind;
            MainForm.Grid.SelectionChanged += DoSelectionChanged;
            MainForm.Grid.AfterDataBind += DoAfterDataBind;
            // Sets the parent id parameter name and the type id field, which GetBaseType picks per
            // mode. A mode missing from the base-type map fails here.
            MainForm.Grid.ParentIdParam = "sztypeid";
            MainForm.Grid.TypeIdField = GetBaseType(pageMode);

            MainForm.Grid.ShowFooter = false;

            // Text handlers are attached only after the grid events and fields are set. The base
            // Initialize runs last.
            ColumnsDisplay();
            Initialize();
        }
    }
}
