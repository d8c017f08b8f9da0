/*
 * Drives a stock distribution report: a grid of products with quantity and amount columns under a
 * 合计 header, shown as a tree navigated by parent id, or as a flat list when the groupmode page
 * parameter is "L". Buttons built in InitPage open modal dialogs for price mode, unit, list style,
 * saved query and warehouse. Their Ok handlers update page state and call LoadBrGridData, which
 * copies that state into PageParams and refreshes the current grid page. The shared state is
 * nPubPrice, NunitType, NewGroupID, columnName and the parid and groupmode entries in PageParams.
 * Before each data bind, DoBeforeBind reapplies amount masking, titles, button visibility and the
 * close/back caption, and the Close handler reads that caption to move up a tree level or leave
 * list mode.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaClient.Report.ReportPage;
using System;
using System.Collections;
using System.Collections.Generic;
using SelneFen.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using SelneFen;
using SelneFen.Common;
using CarpaClient.Tc;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Input;
using SelneFen.Other;
using SelneFen.Report;
using SelneFen.Report.ReportPage;
using Galbenia.Windows.Common;

namespace SelneFen.Report
{
    /// <summary>
    /// Report page typed on GoodsStockDistServiceProxy; within this class its Service is used only
    /// by GetPubPriceByLimit.
    /// </summary>
    public class GoodsStockDist : CarpaClientScheme.Report.ReportPage<GoodsStockDistServiceProxy>
    {
        /// <summary>
        /// 当前价格方式
        /// </summary>
        public int nPubPrice { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string NunitType { get; set; }

        /// <summary>
        /// Name used to find the unit column in the grid. It starts at the base unit field, and
        /// DoBtypeChoose and DoAfterReset rewrite it whenever the column's DataField changes, so
        /// later FindColumn calls keep locating the same column.
        /// </summary>
        string columnName = "ptypeid_unit1";

        /// <summary>
        /// Group id chosen in the saved-query dialog; LoadBrGridData sends it as groupid, and it
        /// stays null until DoMyQuery sets it.
        /// </summary>
        public string NewGroupID { get; set; }
        /// <summary>
        /// 缓存bly的值
        /// </summary>
        public string fParid = "";
        /// <summary>
        /// 处理列表
        /// </summary>
        private bool IsList
        {
            // A missing groupmode counts as "N", so the page starts in tree mode; only "L"
            // switches to the flat list entered through DoShowList.
            get { return PageParams.GetValue<string>("groupmode", "N") == "L"; }
        }

        #region overrides

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            // The grid layout configuration depends on the mode at initialization: 555 in list
            // mode, 516 otherwise.
            MainForm.Grid.ConfigID = IsList ? 555 : 516;
        }

        #endregion

        #region Limit

        public override int Limit()
        {
            int nResult = (int)Limits.无;
            // The page reports the 经营分析查看 permission as its required limit.
            nResult = (int)Limits.经营分析查看;
            return nResult;
        }

        #endregion

        #region AppendGridColumns

        protected override IList<Column> AppendGridColumns()
        {
            base.Initialize();
            IList<Column> columns = new List<Column>() { };

            // Product column bound to ptypeid, listing the pusercode, pfullname and unit1 fields.
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "", "ptypeid", true, true, "*@#$%8"));
            // Parent header whose two children, quantity and amount, are bound to qty and total;
            // the per-warehouse row keys read by DoChartShow also contain these words.
            Column total = new Column()
            {
                Caption = "合计",
                ColumnName = "Customer"
            };

            Column qty = HHColumn.QtyColumn("数量", "qty", true, true);
            Column tota = HHColumn.TotalColumn("金额", "total", true, true);

            total.Children.Add(qty);
            total.Children.Add(tota);
            columns.Add(total);
            return columns;
        }

        #endregion

        #endregion

        #region 处理函数
        /// <summary>
        /// 加载数据方法
        /// </summary>
        /// <param name="atypeid"></param>
        /// <param name="controlName"></param>
        public void LoadBrGridData(string atypeid = "", string controlName = "")
        {
            // The argument becomes the tree's parent id. Callers such as the filter change and
            // DoMyQuery pass the empty default, which IsShowBack treats like the root "00000".
            fParid = atypeid;
            PageParams["parid"] = atypeid;
            // Server parameters are rebuilt from page state on every load: mode into custom2,
            // price mode into custom3, unit choice into ordid and the saved-query group into
            // groupid.
            PageParams["custom2"] = PageParams.GetValue<string>("groupmode");
            PageParams["custom3"] = nPubPrice;
            PageParams["ordid"] = NunitType;
            PageParams["groupid"] = NewGroupID;
            // Selection and page index are captured before the refresh, so the same page is
            // reloaded and the callback selects the previously selected row index again.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(MainForm.PageParams, PageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // When a control name is given (the filter passes "Filter"), focus goes back to
                // that drop-down after the refresh.
                if (controlName != string.Empty)
                {
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
                }
            });
        }

        #endregion

        #region event

        /// <summary>
        /// 图形对比
        /// </summary>
        internal void DoChartShow(object sender, EventArgs e)
        {
            // With no selected row there is nothing to chart.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            IHashObject data = MainForm.Grid.SelectedRowData;

            // Permission 316 is checked here on click, while DoBeforeBind only disables the button
            // without it.
            if (!LimitUtils.Limit(316, OperatorLimit.查看, true))
            {
                return;
            }
            ChartShowAction action = new ChartShowAction() { Title = "图形对比" };
            action.Form.LabTitle.IsVisible = false;

            // The chart source holds one object per measure: a quantity object always, and an
            // amount object only with permission 403. Each maps a warehouse full name to a
            // formatted value, next to a title key.
            IList chartDataSource = new ArrayList();
            IHashObject qty = new HashObject();
            qty["title"] = "数量";
            foreach (string item in data.Keys)
            {
                // Per-warehouse quantity keys contain "qty". Keys holding 合计 and keys of four
                // characters or fewer are skipped, and the rest after the first four characters is
                // looked up as a ktype id for its kfullname; a nine-character key, for example,
                // yields a five-character id.
                if (item.Contains("qty") && !item.Contains("合计") && item.Length > 4)
                {
                    string cOmmName = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", item.Substring(4, item.Length - 4), "kfullname").ToString();
                    qty[cOmmName] = FormatData.FormatQty(data.GetValue<decimal>(item));
                }
            }
            chartDataSource.Add(qty);
            if (LimitUtils.Limit(403, OperatorLimit.查看))
            {
                IHashObject Total = new HashObject();
                Total["title"] = "金额";
                foreach (string item in data.Keys)
                {
                    // Amount keys are treated the same way but drop the first six characters, so
                    // an eleven-character key yields a five-character ktype id.
                    if (item.Contains("total") && !item.Contains("合计") && item.Length > 6)
                    {
                        string kTypeName = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", item.Substring(6, item.Length - 6), "kfullname").ToString();
                        Total[kTypeName] = FormatData.FormatTotal(data.GetValue<decimal>(item));
                    }
                }
                chartDataSource.Add(Total);
            }
            action.ChartDataSource = chartDataSource;
            action.ExecuteModal();
        }
        /// <summary>
        /// 明细账本
        /// </summary>
        internal void DoShowDetail(object sender, EventArgs e)
        {
            // A valid selected row is required because the ledger is opened for that row's
            // ptypeid.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            if (!LimitUtils.Limit(314, OperatorLimit.查看, true))
            {
                return;
            }
            // Step one is a modal warehouse picker. Its parameters start it at root parent "00000"
            // with mode name kallstop, and Form.Tag carries a selector edit set to ktype.
            TcBasePageAction ktypePageAction = new TcBasePageAction();
            GraspXWSelectorEdit ktypeEdit = new GraspXWSelectorEdit();
            ktypeEdit.TypeName = "ktype";
            ktypeEdit.ModeName = "konestop";
            ktypePageAction.Form.Tag = ktypeEdit;

            ktypePageAction.PageParams["basetype"] = "k";
            ktypePageAction.PageParams["parid"] = "00000";
            ktypePageAction.PageParams["flag"] = false;
            ktypePageAction.PageParams["havqty"] = false;
            ktypePageAction.PageParams["modename"] = "kallstop";
            ktypePageAction.PageParams["displaystop"] = 1;
            ktypePageAction.PageParams["ktypeid"] = string.Empty;
            ktypePageAction.Form.Ok += (sender1, e1) =>
            {
                // Only the first returned row is used, so the ledger opens for one warehouse.
                IHashObjectList BackDataList = ((TcBasePageAction)ktypePageAction.Form.Action).ReturnRowDataList;
                string ktypeid = BackDataList[0].GetValue<string>("ktypeid");

                // Step two, nested in the picker's Ok, is an input dialog in PrintData mode with
                // the 能否调价 option; its result seeds the ledger parameters.
                InputBasePageAction inputAction = new InputBasePageAction();
                InputMode inputMode = new InputMode();
                inputMode.DataMode = InputDataMode.PrintData;
                inputMode.Lable.Add(InputUnit.能否调价);
                inputAction.PageParams["mode"] = inputMode;
                inputAction.Form.Ok += (sender2, e2) =>
                {
                    // The selected product is read when this second dialog is confirmed, not when
                    // the button was pressed.
                    IHashObject data = MainForm.Grid.SelectedRowData;

                    IHashObject para = new HashObject();
                    inputAction.result.CopyTo(para);

                    // These fixed values override any same-named keys from the input result: KCP
                    // mode, atypeid 0000100001 and "00000" for the other type ids. Only the
                    // product and warehouse vary, along with the current period and user.
                    para["mode"] = "KCP";
                    para["typeMode"] = TypeMode.KCP;
                    para["atypeid"] = "0000100001";

                    para["vchtype"] = 0;
                    para["ptypeid"] = data.GetValue<string>("ptypeid");
                    para["etypeid"] = "00000";
                    para["ktypeid"] = ktypeid;
                    para["sltypeid"] = "";
                    para["dtypeid"] = "00000";
                    para["ztypeid"] = "00000";

                    para["ktypeid2"] = "00000";
                    para["period"] = SysData.Period;
                    para["operator"] = UserInfo.UserID;
                    para["btypeid"] = "00000";

                    // The ledger opens as an MDI window, not modally, with every parameter copied
                    // into its PageParams.
                    TfrmBookBasedetail DetailBook = new TfrmBookBasedetail();
                    para.CopyTo(DetailBook.PageParams);
                    DetailBook.ExecuteMDI();
                };
                inputAction.ExecuteModal();

            };
            // Only this outer dialog is shown from here; the input dialog and the ledger follow
            // from its Ok handler.
            ktypePageAction.ExecuteModal();

        }
        /// <summary>
        /// 选择价格方式
        /// </summary>
        internal void DoPriceType(object sender, EventArgs e)
        {
            // When per-user price rights are on, a price mode of 0 stops the action with this
            // message.
            UIUtils.CheckError(SysCon.SysConUserPrice && nPubPrice == 0, "没有相应的价格字段权限！");

            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            // The shared unit/price dialog runs in mode "D" with a deal type naming this report,
            // and both PriceValue and oldprice start at the current price mode.
            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();

            UnitQtyAction.PageParams["cmode"] = "D";

            UnitQtyAction.PageParams["Deal_TYPE"] = "DEAL_GoodsStockDist";
            UnitQtyAction.PageParams["PriceValue"] = nPubPrice;
            UnitQtyAction.PageParams["oldprice"] = nPubPrice;

            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                // The dialog writes its choice back into its own PageParams under PriceValue; this
                // page's oldprice is updated even when the value is unchanged.
                var newPriceValue = (UnitQtyAction).PageParams.GetValue<int>("PriceValue");
                this.PageParams["oldprice"] = newPriceValue;
                // A different price mode switches groupmode back to "N" and reloads the current
                // parent; choosing the same mode leaves the grid as it is.
                if (nPubPrice != newPriceValue)
                {
                    this.PageParams["groupmode"] = "N";
                    nPubPrice = newPriceValue;
                    LoadBrGridData(this.PageParams.GetValue<string>("parid"));
                }
            };



        }
        internal void DoBtypeChoose(object sender, EventArgs e)
        {
            // Unit dialog in mode "U2". NunitType must hold an integer string here, since
            // int.Parse throws on null or non-numeric text; oldprice is stored as the unit plus
            // one, so unit "2" gives 3.
            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();

            UnitQtyAction.PageParams["cmode"] = "U2";
            UnitQtyAction.PageParams["PriceValue"] = int.Parse(NunitType);
            UnitQtyAction.PageParams["oldprice"] = int.Parse(NunitType) + 1;
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                var newPriceValue = (UnitQtyAction).PageParams.GetValue<int>("PriceValue");
                this.PageParams["oldprice"] = newPriceValue + 1;
                NunitType = newPriceValue.ToString();
                Column controlColumn = MainForm.Grid.FindColumn(columnName);
                controlColumn.AllowHide = false;
                // Values 0, 1 and 2 rebind the unit column to the base unit or one of two
                // auxiliary unit names, and columnName follows the new DataField. Any other value
                // keeps the column as it is but still reloads.
                switch (NunitType)
                {
                    case "0":
                        // For the base unit, no product-column fields are disabled; both auxiliary
                        // units disable unit1 and unit2 on the product column.
                        controlColumn.Caption = "基本单位";
                        controlColumn.DataField = "ptypeid_unit1";
                        columnName = "ptypeid_unit1";
                        ((XWBaseInfoColumn)MainForm.Grid.Columns["$ptype$ptypeid"]).DisableFields = "";
                        break;
                    case "1":
                        controlColumn.Caption = "辅助单位1";
                        controlColumn.DataField = "uassname1";
                        columnName = "uassname1";
                        ((XWBaseInfoColumn)MainForm.Grid.Columns["$ptype$ptypeid"]).DisableFields = "unit1,unit2";
                        break;
                    case "2":
                        controlColumn.Caption = "辅助单位2";
                        controlColumn.DataField = "uassname2";
                        columnName = "uassname2";
                        ((XWBaseInfoColumn)MainForm.Grid.Columns["$ptype$ptypeid"]).DisableFields = "unit1,unit2";
                        break;
                    default:
                        break;
                }
                LoadBrGridData(this.PageParams.GetValue<string>("parid"));
            };
        }
        /// <summary>
        /// 商品列表
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            // A row is needed because its product name titles the list-style dialog and its
            // ptypeid may become the list root.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;

            GetListStyleAction action = new GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      // Style index 0 lists from the root "00000". Index 1 lists
                                      // the selected product's children and needs sonnum above
                                      // zero: a row with sonnum 0 and style 1 closes the dialog
                                      // and raises the 只能对一类商品进行列表 error through
                                      // UIUtils.CheckError.
                                      int style = action.Form.ListStyle.SelectedIndex;
                                      if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                                      {
                                          action.Form.Close();
                                          UIUtils.CheckError(true, string.Format("只能对一类商品进行列表!"));
                                      }
                                      // Entering list mode: "L" makes IsList true, and the chosen
                                      // root is passed to LoadBrGridData as parid.
                                      PageParams["groupmode"] = "L";
                                      PageParams["ptypeid"] = style == 0 ? "00000" : data.GetValue<string>("ptypeid");
                                      PageParams["oldprice"] = nPubPrice;
                                      LoadBrGridData(PageParams.GetValue<string>("ptypeid"));
                                  };
            action.ExecuteModal();
        }
        internal void DoMyQuery(object sender, EventArgs e)
        {
            CarpaClient.Report.ReportPage.MyQueryAction queryAction = new MyQueryAction();
            queryAction.Form.Ok += (sender2, e2) =>
            {
                // Only a reflag of 0 reloads, and an empty group id is stored as "0" before it
                // becomes NewGroupID.
                if (queryAction.reflag == 0)
                {
                    queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
                    NewGroupID = queryAction.szGroupId;
                    LoadBrGridData();
                }
            };
            string data = string.Empty;
            queryAction.GroupShow(ref data, false, "G", 1);
        }
        /// <summary>
        /// 双击
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Only leaf rows (sonnum 0) open the detail ledger; double-clicking a row with
            // children does nothing in this handler.
            if (data.GetValue<int>("sonnum") == 0)
            {
                DoShowDetail(sender, e);
            }
        }
        /// <summary>
        /// 加载商品分布报表
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // The unit column starts bound to ptypeid_unit1 and is kept from being hidden; if it
            // is not found, nothing changes.
            Column pfullname = MainForm.Grid.FindColumn("ptypeid_unit1");
            if (pfullname != null)
            {
                pfullname.AllowHide = false;
            }
            // The grid menu setup depends on whether the page is in list mode.
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, IsList, false);
        }
        /// <summary>
        /// 加载商品分布报表
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before every bind, in this order: report mode, amount masking in CheckLimit,
            // titles and price label in ChangeForm, tree mode off in list mode, then the
            // close/back caption that GetGoBack's handler reads.
            ReportCommon.SetReportMode(MainForm.Grid, 0);
            CheckLimit();
            ChangeForm();
            MainAction.isTree = !IsList;
            IsShowBack();
            // The chart button stays visible but is disabled without permission 316.
            MainForm.FindControl<GraspButton>("ChartShow").IsEnabled = LimitUtils.Limit(316, OperatorLimit.查看, false);
        }

        internal void DoAfterReset(object sender, EventArgs e)
        {
            // Reapplies the unit column's caption and DataField for the current NunitType after a
            // grid reset and keeps columnName in step. Unlike DoBtypeChoose, it leaves the product
            // column's DisableFields alone and does not reload.
            var selection = this.NunitType;
            switch (selection)
            {
                case "0":
                    MainForm.Grid.FindColumn(columnName).Caption = "基本单位";
                    MainForm.Grid.FindColumn(columnName).DataField = "ptypeid_unit1";
                    columnName = "ptypeid_unit1";
                    break;
                case "1":
                    MainForm.Grid.FindColumn(columnName).Caption = "辅组单位1";
                    MainForm.Grid.FindColumn(columnName).DataField = "uassname1";
                    columnName = "uassname1";
                    break;
                case "2":
                    MainForm.Grid.FindColumn(columnName).Caption = "辅组单位2";
                    MainForm.Grid.FindColumn(columnName).DataField = "uassname2";
                    columnName = "uassname2";
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region FunCollection
        /// <summary>
        /// 处理返回键显示
        /// </summary>
        public void IsShowBack()
        {
            // List mode always offers a way back to tree mode.
            if (IsList)
            {
                MainForm.Close.Text = "返回(C)";
            }
            else
            {
                // In tree mode an empty or "00000" parent means the root, so the button reads
                // 关闭(C); below the root it reads 返回(C).
                string parid = MainForm.PageParams.GetValue<string>(MainForm.Grid.ParentIdParam, "00000");
                bool isShowClose = !(parid == "" || parid == "00000");
                MainForm.Close.Text = isShowClose ? "返回(C)" : "关闭(C)";
            }
        }



        private void CheckLimit()
        {
            // With permission 403, amounts are left as they are; otherwise the DataField of each
            // column whose caption contains 金额 is collected.
            if (LimitUtils.Limit(403, OperatorLimit.查看))
            {
                return;
            }

            IList<string> allCaptionList = new List<string>() { };
            //检查所有带总值列

            foreach (Column column in this.MainForm.Grid.Columns)
            {
                if (column.Caption != null && column.Caption.Contains("金额"))
                {
                    allCaptionList.Add(column.DataField);
                }
            }
            //处理成本价和上次单价列

            if (nPubPrice == 1 || nPubPrice == 6)
            {
                // Price modes 1 and 6 (库存成本价 and 最近折后进价 in ChangeForm) pass the collected fields
                // to ReplaceToMack; every other mode uses ReplaceMack.
                ReportCommon.ReplaceToMack(MainForm.Grid, allCaptionList);
            }
            else
            {
                ReportCommon.ReplaceMack(MainForm.Grid, allCaptionList);
            }
        }
        public void ChangeForm()
        {
            // Title, print report name and page title all follow the mode.
            MainForm.Title = IsList ? "库存状况分布列表" : "库存状况分布";
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.PageTitle.Text = Form.Title;
            // List mode hides the list, price-mode and saved-query buttons, leaving the Close
            // button, which reads 返回(C) there, to go back.
            MainForm.FindControl<GraspButton>("ShowList").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("PriceType").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("MyQuery").IsVisible = !IsList;
            var nPricaType = MainForm.FindControl<TextLabel>("PriceLable");
            // Label text follows the numbering GetPubPriceByLimit produces; mode 0 and unknown
            // values leave the label's text untouched.
            switch (nPubPrice)
            {
                case 0: break;
                case 1: nPricaType.Text = "库存成本价"; break;
                case 2: nPricaType.Text = "预设售价1"; break;
                case 3: nPricaType.Text = "预设售价2"; break;
                case 4: nPricaType.Text = "预设售价3"; break;
                case 5: nPricaType.Text = "零售价"; break;
                case 6: nPricaType.Text = "最近折后进价"; break;
                default: break;
            }
        }
        #endregion

        #region InitPage

        protected override void InitPage()
        {
            // The side tree is hidden, so navigation between levels happens in the grid through
            // parid.
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            // Each control is added both to MainForm.Controls and to a layout area; the Name
            // values set here are the ones passed to FindControl in ChangeForm, DoBeforeBind and
            // LoadBrGridData.
            TextLabel price = new TextLabel();
            price.Label = "价格方式:";
            price.Width = 150;
            price.Name = "PriceLable";
            (MainForm.Controls).Add(price);
            MainForm.SecondLeft.Items.Add(price);

            /********加载过滤控件************/
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            // A filter change stores the selected index (0 for 显示全部, 1 for 显示不为0) in
            // PageParams["filter"], then reloads with an empty parid and refocuses this control.
            filter.Change += (serder, e) =>
            {
                PageParams["filter"] = filter.SelectedIndex;
                LoadBrGridData(string.Empty, "Filter");
            };

            ListItem listItem1 = new ListItem();
            listItem1.Text = "显示全部";
            listItem1.Value = 1;
            filter.Items.Add(listItem1);

            ListItem listItem2 = new ListItem();
            listItem2.Text = "显示不为0";
            listItem2.Value = 0;
            filter.Items.Add(listItem2);
            (MainForm.Controls).Add(filter);
            MainForm.SecongRight.Items.Add(filter);


            /********显示图表控件************/
            GraspButton chartShow = new GraspButton();
            chartShow.Text = "图形对比";
            chartShow.Name = "ChartShow";
            chartShow.Click += DoChartShow;
            (MainForm.Controls).Add(chartShow);
            MainForm.BottomFirst.Items.Add(chartShow);
            // The bottom bar is stretched to the host width minus 30.
            MainForm.BottomFirst.Width = UIUtils.ApplicationHostSize.Width - 30;
            MainForm.BottomFirst.ShowBorder = true;

            /********商品列表控件************/

            GraspButton showlist = new GraspButton();
            showlist.Text = "列表";
            showlist.Name = "ShowList";
            showlist.Click += DoShowList;
            (MainForm.Controls).Add(showlist);
            MainForm.BottomLeft.Items.Add(showlist);
            /********显示明细帐本控件************/

            GraspButton showDetail = new GraspButton();
            showDetail.Text = "明细账本";
            showDetail.Name = "ShowDetail";
            showDetail.Click += DoShowDetail;
            (MainForm.Controls).Add(showDetail);
            MainForm.BottomLeft.Items.Add(showDetail);

            /********显示选择价格方式控件************/

            GraspButton priceType = new GraspButton();
            priceType.Text = "价格方式";
            priceType.Name = "PriceType";
            priceType.Click += DoPriceType;
            (MainForm.Controls).Add(priceType);
            MainForm.BottomLeft.Items.Add(priceType);

            GraspButton uType = new GraspButton();
            uType.Text = "单位选择";
            uType.Name = "BtypeChoose";
            uType.Click += DoBtypeChoose;
            (MainForm.Controls).Add(uType);
            MainForm.BottomLeft.Items.Add(uType);
            /********  我的查询  ************/

            GraspButton myQuery = new GraspButton();
            myQuery.Text = "我的查询";
            myQuery.Name = "MyQuery";
            myQuery.Click += DoMyQuery;
            (MainForm.Controls).Add(myQuery);
            MainForm.BottomLeft.Items.Add(myQuery);


            /********设置基本控件属性************/
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            MainForm.BaseInfoTreeView.TypeName = "ptype";

            // The Close handler is attached once here, before the first bind sets the button's
            // caption.
            GetGoBack();
            MainForm.Grid.PagerShowAll = true;

            ReportCommon.GetRowDoubleClickId(MainForm);
            ReportCommon.GetTreeClickId(MainForm);

            // Grid events are attached last, after every control they look up has been created.
            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;

            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.AfterReset += DoAfterReset;

        }
        #endregion
        #region 返回处理
        public void GetGoBack()
        {
            // When the caption contains 关闭, this handler does nothing; otherwise it leaves list
            // mode or moves up one tree level.
            this.MainForm.Close.Click += (serder1, e1) =>
            {
                if (!MainForm.Close.Text.Contains("关闭"))
                {
                    if (IsList)
                    {
                        // Leaving list mode reloads tree mode with an empty parid.
                        PageParams["groupmode"] = "N";
                        LoadBrGridData();
                    }
                    else
                    {
                        string parid = this.PageParams.GetValue<string>(MainForm.Grid.ParentIdParam);
                        // Parent ids are treated as 5-character segments: "0000100002" steps up to
                        // "00001", and an id of five characters or fewer goes to the root "00000".
                        PageParams[MainForm.Grid.ParentIdParam] = parid.Length > 5 ? parid.Substring(0, parid.Length - 5) : "00000";
                        MainForm.Grid.Pager.Refresh(this.PageParams, () =>
                        {
                            // After the refresh, the row whose type id equals the level just left
                            // is selected, so the user lands back on that class. If none matches,
                            // row 0 is selected; an empty result selects nothing.
                            int rowIndex = 0;
                            var dataSource = MainForm.Grid.DataSource;
                            if (dataSource == null || dataSource.Count == 0)
                            {
                                return;
                            }
                            for (int i = 0; i < dataSource.Count; i++)
                            {
                                IHashObject data = (IHashObject)dataSource[i];
                                // The grid's Typeid is used when set; otherwise TypeIdField
                                // ("ptypeid" from InitPage) names the id field.
                                string typeName = string.IsNullOrEmpty(this.MainForm.Grid.Typeid) ? this.MainForm.Grid.TypeIdField : this.MainForm.Grid.Typeid;
                                string typeid = data.GetValue<string>(typeName);
                                if (typeid == parid)
                                {
                                    rowIndex = i;
                                    break;
                                }
                            }
                            MainForm.Grid.SelectedRowIndex = rowIndex;
                        });
                    }
                }

            };
        }
        #endregion

        #region 获取价格方式权限
        /// <summary>
        /// 获取价格方式权限
        /// </summary>
        public int GetPubPriceByLimit()
        {
            // The user's price rights are fetched once, then checked code by code, and the first
            // granted code decides the mode: 0014 gives 1, 0002 gives 2, 0003 gives 3, 0004 gives
            // 4, 0001 gives 5 and 0102 gives 6. Earlier codes win, and with no granted code the
            // result is 0.
            var userLimitData = this.Service.GetUserPriceLimitData(UserInfo.UserID);
            bool syscon = SysCon.SysConUserPrice;
            int nPriceValue = 0;
            if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0014", syscon))
            {
                nPriceValue = 1;
            }
            else if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0002", syscon))
            {
                nPriceValue = 2;
            }
            else if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0003", syscon))
            {
                nPriceValue = 3;
            }
            else if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0004", syscon))
            {
                nPriceValue = 4;
            }
            else if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0001", syscon))
            {
                nPriceValue = 5;
            }
            else if (FunAppc.GetUserPriceLimit(userLimitData, UserInfo.UserID, "0102", syscon))
            {
                nPriceValue = 6;
            }
            return nPriceValue;
        }
        #endregion

    }
}
