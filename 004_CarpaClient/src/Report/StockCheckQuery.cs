/*
 * Builds a stock-count profit and loss report page that can also run in a "PY" mode, chosen by the
 * pdmode page parameter. In PY mode it hides price and amount columns and uses its own title, grid
 * config and permission values. The user picks a warehouse, which asynchronously loads that
 * warehouse's count dates. The chosen date then drives the count mode, the employee selector and
 * the Master button. The Query button copies these selections into PageParams and refreshes the
 * grid pager. Double-clicking a row or the serial-number actions open detail and serial-number
 * views built from the selected row and the same filter controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows;
using System.Windows;
using System.Windows.Input;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaClient.Other;
using CarpaServer.Common.Proxy;
using CarpaServer.Proxy;
using Carpa.Net;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    public class StockCheckQuery : ReportPage<StockCheckQueryServiceProxy>
    {
        /// <summary>
        /// Assigned only in AppendGridColumns, so any member that reads it earlier sees false and
        /// takes the non-PY branch.
        /// </summary>
        private bool IsPYmode = false;
        /// <summary>
        /// Collects the data fields of the price, amount and profit/loss amount columns. InitPage
        /// passes the list to ReportCommon.ReplaceToMack when the user lacks modify rights. It is
        /// static, so it is shared by every instance of this page.
        /// </summary>
        private static IList<string> totalList = new List<string>();

        /// <summary>
        /// Returns the permission number for the current mode. Because IsPYmode starts false, a
        /// call made before AppendGridColumns returns the non-PY value.
        /// </summary>
        public override int Limit()
        {
            if (IsPYmode)
                return 756;
            else
                return 258;
        }

        /// <summary>
        /// In PY mode the required permission is fixed at View; otherwise the base class decides.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            if (IsPYmode)
                return OperatorLimit.View;
            else
              return  base.LimitType();
        }

        /// <summary>
        /// Reads the mode from pdmode before anything else, because the grid config ID and the
        /// visibility of several columns below depend on it.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IsPYmode = (base.PageParams.GetValue<string>("pdmode") == "PY");
            MainForm.Grid.ConfigID =IsPYmode ? 1084 : 254;

            IList<Column> gridColumn = new List<Column>();
            gridColumn.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // Optional columns depend on global settings: location columns when stock locations
            // are used, and KW columns only for TraDevVersion 4.
            if (SysCon.UseStockLocation)
            {
                gridColumn.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false));
            }
            if (SysData.TraDevVersion == 4)
            {//序列号模式不显示库位          
                gridColumn.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false));
            }

            gridColumn.Add(HHColumn.QtyColumn(IsPYmode ? "实存量" : "库存量", "库存量", true, true));   //非跳单

            // Price and amount columns stay in the grid but are hidden in PY mode. Their data
            // fields are still added to totalList, so they can be handled by ReplaceToMack.
            Column column = HHColumn.PriceColumn("单价", "单价", true, true);//非跳单
            column.IsVisible = !IsPYmode;
            gridColumn.Add(column);
            totalList.Add(column.DataField);

            Column column3 = HHColumn.TotalColumn("金额", "金额", true, true);//非跳单
            column3.IsVisible = !IsPYmode;
            gridColumn.Add(column3);
            totalList.Add(column3.DataField);
           
            // The total-pieces column is visible only for the Jin version, which also gets the
            // extra detail fields from AddpgDetailField.
            gridColumn.Add(HHColumn.IntColumn("库存总件数", "StockpgholInqty", SysData.TraDevVersion == (int)SysData.UKDevVersion.Jin, true));

            if (SysData.TraDevVersion == (int)SysData.UKDevVersion.Jin)
            {//跳单
                CarpaClient.Common.ReportCommon.AddpgDetailField(gridColumn,"",true, false);
            }


            gridColumn.Add(HHColumn.QtyColumn("盘点数量","盘点数量",true,true));

            gridColumn.Add(HHColumn.QtyColumn("副单位盘点数量", "副单位盘点数量", SysData.TraDevVersion == (int)SysData.UKDevVersion.Jiang, true));

            // Computed per row as pgholInqty minus StockpgholInqty, giving the piece difference.
            // It is visible only for the Jin version.
            gridColumn.Add(HHColumn.ExpressionNumberColumn("盈亏件数", "pgQty", "pgholInqty - StockpgholInqty", DitDefInfo.DitQty, "qty", (SysData.TraDevVersion == (int)SysData.UKDevVersion.Jin), false, true, HorizontalAlignment.Left));


            // The difference is counted quantity minus stock quantity. For example, a count of 12
            // against stock of 10 gives +2, and a count of 7 gives -3.
            gridColumn.Add(HHColumn.ExpressionNumberColumn("盈亏数量", "盈亏数量", "盘点数量-库存量", DitDefInfo.DitQty, "qty", true, true,true, HorizontalAlignment.Left));

            // Multiplies the unit price by the same difference. At price 5, a difference of +2
            // gives 10. It is hidden in PY mode like the other price-based columns.
            Column column5 = HHColumn.ExpressionNumberColumn("盈亏金额", "盈亏金额", "单价*(盘点数量-库存量)", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);//非跳单
            column5.IsVisible = !IsPYmode;
            gridColumn.Add(column5);
            totalList.Add(column5.DataField);

            gridColumn.Add(HHColumn.TextColumn("批号", "批号", true, true, HorizontalAlignment.Left));
            gridColumn.Add(HHColumn.DateColumn("生产日期", "生产日期", true, true));


            gridColumn.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));

            if (!IsPYmode)
            {
                gridColumn.Add(HHColumn.PriceColumn("零售价", "零售价", true, true));
                gridColumn.Add(HHColumn.TotalColumn("零售金额", "零售金额", true, true));
            }

            // The column is not visible, but it carries the count order ID that ModeSNStockData
            // reads from the selected row.
            gridColumn.Add(HHColumn.IntColumn("checkorderid", "checkorderid", false, true));//盘点单ID  

            return gridColumn;
        }

        /// <summary>
        /// Mode-dependent text relies on IsPYmode having already been set by AppendGridColumns.
        /// </summary>
        protected override void InitPage()
        {
            string header = string.Empty;            
            header = IsPYmode ? "实物仓库盘点查询" : "盘盈盘亏查询";
            Form.Title = header;

            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.PageTitle.Text = header;


            // Wires grid and form events. The filter controls created below are then found again
            // by their Name through MainForm.FindControl, so those names must stay in step with
            // the handlers.
            MainForm.Loaded += new EventHandler(FormLoaded);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            MainForm.Grid.AfterDataBind += new EventHandler(DoAfterDataBind);

            MainForm.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);

            // The warehouse list is filled from the server context's ktypeList. Changing it
            // reloads the date list through DoKtypeListChange.
            DropDownEdit ktypeList = new DropDownEdit();
            ktypeList.DropDownStyle = DropDownStyle.DropDownList;
            ktypeList.Label = "仓库名称";
            ktypeList.Name = "KtypeList";
            ktypeList.DataSource = (System.Collections.IEnumerable)ServerContext["ktypeList"];
            ktypeList.DataTextField = "kfullname";
            ktypeList.DataValueField = "ktypeid";
            ktypeList.Change += new EventHandler(DoKtypeListChange);
            MainForm.Controls.Add(ktypeList);
            MainForm.SecondLeft.Items.Add(ktypeList);

            // The date list starts empty. Its items are added in DoKtypeListChange, with the date
            // as text and the update tag as value.
            DropDownEdit datelst = new DropDownEdit();
            datelst.DropDownStyle = DropDownStyle.DropDownList;
            datelst.Label = "盘点日期";
            datelst.Name = "DateList";
            datelst.SelectedIndex = -1;
            datelst.Change += new EventHandler(DoDateListChange);
            MainForm.Controls.Add(datelst);
            MainForm.SecondLeft.Items.Add(datelst);

            HSpacer space = new HSpacer();
            space.Width = 20;
            MainForm.SecondLeft.Items.Add(space);

            // The count mode list is disabled for the user. DoDateListChange sets its index, and
            // DoQueryClick sends that index as checkmode.
            RadioButtonList list = new RadioButtonList();
            list.LayoutDirection = LayoutDirection.Horizontal;
            list.IsEnabled = false;
            list.Name = "CheckMode";
            ListItem CheckModeall = new ListItem();
            CheckModeall.Text = "总量";
            list.Items.Add(CheckModeall);
            ListItem CheckModepart = new ListItem();
            CheckModepart.Text = "分量";
            list.Items.Add(CheckModepart);
            MainForm.Controls.Add(list);
            MainForm.SecondLeft.Items.Add(list);


            GraspXWSelectorEdit etypeEdit = new GraspXWSelectorEdit();
            etypeEdit.Label = "职员全名";
            etypeEdit.Name = "Etype";
            etypeEdit.ModeName = "etype";
            etypeEdit.TypeName = "etype";
            etypeEdit.IsSelectOnly = true;
            etypeEdit.KeyDown += new EventHandler<KeyEventArgs>(DoKeyDown);
            etypeEdit.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoSelectorSelected);
            MainForm.Controls.Add(etypeEdit);
            MainForm.SecongRight.Items.Add(etypeEdit);

            // The Master button starts enabled only for user ID 00000, but DoDateListChange later
            // re-enables or disables it from the selected date's value.
            Button master = new Button();
            master.Text = "管理员";
            master.Name = "Master";
            master.IsEnabled = UserInfo.UserID == "00000";
            master.Click += new EventHandler(DoMasterClick);
            MainForm.Controls.Add(master);
            MainForm.SecongRight.Items.Add(master);

            Button queryButton = new Button();
            queryButton.Text = "查 找";
            queryButton.Name = "Query";
            queryButton.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(queryButton);
            MainForm.BottomLeft.Items.Add(queryButton);

            // The serial-number button is shown only for the SnStandard version. ModeSNStockData
            // itself returns early unless TraDevVersion is 3.
            Button SnShow = new Button();
            SnShow.Text = "序列号";
            SnShow.Name = "SnShow";
            SnShow.Click += new EventHandler(DoSnShowClick);
            SnShow.IsVisible = SysData.TraDevVersion == (int)SysData.UKDevVersion.SnStandard;
            MainForm.Controls.Add(SnShow);
            MainForm.BottomLeft.Items.Add(SnShow);

            // The check uses the modify right of permission 403, not the page's own Limit value.
            if (!LimitUtils.Limit(403, OperatorLimit.Modify))
                ReportCommon.ReplaceToMack(MainForm.Grid,totalList);
        }

        /// <summary>
        /// Adds a serial-number item to the grid's context menu, only for TraDevVersion 3 and a
        /// selected row with a non-empty ptypeid. The item is visible only when the row's snmancode
        /// is 1.
        /// </summary>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            if (SysData.TraDevVersion != 3)//严格序列号控制
                return;

            IHashObject selectRow = e.TargetGrid.SelectedRowData;
            if (selectRow == null)
                return;

            if (CustomString.Empty(selectRow.GetValue<string>("ptypeid", string.Empty)) == true)
                return;

            IList<IHashObject> menuInfos = new List<IHashObject>();
            menuInfos.Add(new HashObject(new string[] { "text", "begingroup", "isvisible", "shortcut" }, new object[] { "序列号", true, selectRow.GetValue<int>("snmancode", 0) == 1 , Shortcut.F2 }));

            PopupMenu popupMenu = e.PopupMenu;
            for (int i = 0; i < menuInfos.Count; ++i)
            {
                IHashObject menuInfo = menuInfos[i];
                MenuItem item = new MenuItem();
                item.BeginGroup = menuInfo.GetValue<bool>("begingroup");
                item.Text = menuInfo.GetValue<string>("text");
                item.IsVisible = menuInfo.GetValue<bool>("isvisible");
                item.Shortcut = menuInfo.GetValue<Shortcut>("shortcut");
                item.Click += new EventHandler(GridPopopMenuClick);

                // The item is added only when ClientBillUtils.CheckContainsMenuItem returns false
                // for this menu.
                if (ClientBillUtils.CheckContainsMenuItem(popupMenu, item) == false)
                    popupMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Dispatches on the item's text, so the case label must match the text used when the item
        /// was built.
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            if ((object)MainForm.Grid.SelectedRowData == null)
                return;

            MenuItem item = sender as MenuItem;
            switch (item.Text)
            {
                case "序列号":
                    {
                            ModeSNStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// The selected date's value is an update tag. A value from 2000000 to 3000000 inclusive
        /// enables the employee selector and Master and selects the second mode item. Any other
        /// value, such as 1999999, disables both and selects the first.
        /// </summary>
        internal void DoDateListChange(object sender, EventArgs e)
        {
            if (((DropDownEdit)MainForm.FindControl("DateList")).Value == null)
                return;

            int i = Convert.ToInt32(((DropDownEdit)MainForm.FindControl("DateList")).Value);

            if (i >= 2000000 && i <= 3000000)
            {
                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).IsEnabled = true;
                ((RadioButtonList)MainForm.FindControl("CheckMode")).SelectedIndex = 1;
                ((Button)MainForm.FindControl("Master")).IsEnabled = true;
            }
            else
            {
                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).IsEnabled = false;
                ((RadioButtonList)MainForm.FindControl("CheckMode")).SelectedIndex = 0;
                ((Button)MainForm.FindControl("Master")).IsEnabled = false;
            }
        }

        /// <summary>
        /// Defaults the employee selector to the logged-in user, taking the display name from the
        /// cached base info.
        /// </summary>
        private void FormLoaded(object sender, EventArgs e)
        {
            ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Value = UserInfo.UserID;
            ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Text = (string)AppUtilsClient.GetBaseInfoCacheKeyValue("etype", UserInfo.UserID, "efullname");
        }

        /// <summary>
        /// After each bind, detail data is loaded into the count-quantity column for the currently
        /// selected warehouse.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            ReportCommon.LoadpgDetailData("1", MainForm.Grid, ((DropDownEdit)MainForm.FindControl("KtypeList")).Value.ToString(), "盘点数量", base.PageParams);
        }

        /// <summary>
        /// Clears the date list before asking the server for the warehouse's count dates, so stale
        /// dates from the previous warehouse do not remain.
        /// </summary>
        internal void DoKtypeListChange(object sender, EventArgs e)
        {
            if (((DropDownEdit)MainForm.FindControl("KtypeList")).Value == null)
                return;

            string ktypeid = ((DropDownEdit)MainForm.FindControl("KtypeList")).Value.ToString();
            string dateStr = string.Empty;
            string updateTag = string.Empty;
            ((DropDownEdit)MainForm.FindControl("DateList")).Text = string.Empty;
            ((DropDownEdit)MainForm.FindControl("DateList")).Items.Clear();
            // Runs in the service callback. The date list, the employee reset and the
            // DoDateListChange call all happen only after the dates arrive.
            Service.GetCheckDate(ktypeid, list =>
            {
                foreach (IHashObject hash in list)
                {
                    dateStr = hash.GetValue<string>("date");
                    updateTag = hash.GetValue<string>("updatetag");
                    ((DropDownEdit)MainForm.FindControl("DateList")).Items.Add(new ListItem { Value = updateTag, Text = dateStr });
                }

                // The first date is selected only when the server returned any. With none,
                // DoDateListChange returns early if the date list has no value.
                if (((ICollection)list).Count > 0)
                    ((DropDownEdit)MainForm.FindControl("DateList")).SelectedIndex = 0;

                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Value = UserInfo.UserID;
                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Text = (string)AppUtilsClient.GetBaseInfoCacheKeyValue("etype", UserInfo.UserID, "efullname");

                // Forwards the original sender and args so the dependent controls match the newly
                // selected date.
                DoDateListChange(sender, e);
            });
        }

        /// <summary>
        /// Switches the employee filter to user 00000, with its cached full name.
        /// </summary>
        internal void DoMasterClick(object sender, EventArgs e)
        {
            ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Value = "00000";
            ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Text = (string)AppUtilsClient.GetBaseInfoCacheKeyValue("etype", "00000", "efullname");
        }

        /// <summary>
        /// Nothing happens until a date is selected. Every filter value is then written to
        /// PageParams before the pager refresh, which passes PageParams to the pager.
        /// </summary>
        internal void DoQueryClick(object sender, EventArgs e)
        {
            if (MainForm.FindControl<DropDownEdit>("DateList").SelectedIndex == -1)
                return;

            PageParams["checkmode"] = MainForm.FindControl<RadioButtonList>("CheckMode").SelectedIndex;
            PageParams["updatetag"] = ((DropDownEdit)MainForm.FindControl("DateList")).Value.ToString();
            PageParams["checkdate"] = ((DropDownEdit)MainForm.FindControl("DateList")).Text;
            PageParams["etypeid"] = ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Value.ToString();
            PageParams["ktypeid"] = ((DropDownEdit)MainForm.FindControl("KtypeList")).Value.ToString();

            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);

        }

        /// <summary>
        /// Empty or missing row data is ignored. Otherwise the handler opens the count detail and
        /// then tries the serial-number view for the same row.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            #region 传参

            IHashObject rowDataNew = new HashObject();

            rowDataNew["mode"] = "D";
            rowDataNew["col"] = "checkednumber";
            rowDataNew["view"] = "V";
            rowDataNew["ktypeid"] = ((DropDownEdit)MainForm.FindControl("KtypeList")).Value.ToString();
            rowDataNew["enddate"] = ((DropDownEdit)MainForm.FindControl("DateList")).Text;
            // The count number comes from the row's goodsorderid, with "0" used when the field is
            // absent.
            rowDataNew["goodsorderid"] = rowData.GetValue<string>("goodsorderid", "0");//查明细用的盘点号
            rowDataNew["jobnumber"] = rowData.GetValue<string>("批号", string.Empty);
            rowDataNew["outfactorydate"] = rowData.GetValue<string>("生产日期", string.Empty);
            rowDataNew["formname"] = "TfrmMxmSele";
            #endregion

            // Detail lookup uses bindType 4 together with the D/V mode flags set above.
            ReportCommon.DealpgDetailStockData(rowDataNew, MainForm.Grid, MainForm.Grid.SelectedRowIndex, bindType: 4);

            ModeSNStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
        }

        internal void DoSnShowClick(object sender, EventArgs e)
        {
            ModeSNStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
        }

        /// <summary>
        /// The view opens only for TraDevVersion 3, a valid row index and a row whose snmancode is
        /// 1. The error prompt appears only when isshowprompt is true, and every caller here uses
        /// the default false.
        /// </summary>
        internal void ModeSNStockData(XWGrid grid, int rowindex, bool isshowprompt = false)
        {
            if (SysData.TraDevVersion != 3) return;//SN模式
            if (rowindex < 0) return;
            if (grid.SelectedRowData.GetValue<int>("snmancode") != 1)
            {
                if (isshowprompt)
                    UIUtils.CheckError(isshowprompt, "非严格序列号管理的商品，不能进行序列号操作！");

                return;
            }
            IHashObject pinfo = new HashObject();
            pinfo["view"] = "V";
            // D2 is sent in PY mode and D1 otherwise, so the serial-number screen knows which
            // report opened it.
            pinfo["mode"] = IsPYmode ? "D2" : "D1";
            pinfo["ptypeid"] = grid.SelectedRowData.GetValue<string>("ptypeid");//不能给goodsorderid，否则就自动定位到该单据的物流中心明细上了，会与本页面逻辑不符
            pinfo["ktypeid"] = ((DropDownEdit)MainForm.FindControl("KtypeList")).Value.ToString();
            pinfo["etypeid"] = ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Value.ToString();
            pinfo["type"] = "1";
            pinfo["updatetag"] = ((DropDownEdit)MainForm.FindControl("DateList")).Value.ToString(); ;
            pinfo["amode"] = ((RadioButtonList)MainForm.FindControl("CheckMode")).SelectedIndex;
            pinfo["enddate"] = ((DropDownEdit)MainForm.FindControl("DateList")).Text;
            pinfo["sndetails"] = grid.SelectedRowData.GetValue<IList>("sndetails", null);
            pinfo["checkorderid"] = grid.SelectedRowData.GetValue<int>("checkorderid");

            // The parameters are copied into the action's PageParams before it runs as a modal
            // dialog.
            GetSnEditAction action = new GetSnEditAction();
            pinfo.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// While Master is disabled, pressing Enter keeps focus on the employee selector.
        /// </summary>
        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && !MainForm.FindControl<Button>("Master").IsEnabled)
            {
                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Focus(isFocused: true);
            }

        }

        /// <summary>
        /// After a selection, focus returns to the employee selector while Master is disabled, the
        /// same rule DoKeyDown applies to Enter.
        /// </summary>
        private void DoSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            if (!MainForm.FindControl<Button>("Master").IsEnabled)
            {
                ((GraspXWSelectorEdit)MainForm.FindControl("Etype")).Focus(isFocused: true);
            }

        }
    }
}
