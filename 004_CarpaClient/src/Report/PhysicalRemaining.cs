/*
 * Report page that shows remaining physical stock per product as a tree grid: product classes
 * expand into child rows, and the selected row feeds several detail dialogs. InitPage builds the
 * warehouse and storage-location labels, the filter drop-down and the bottom toolbar, then wires
 * the form's load, before-bind and double-click events. PageParams is the shared state: handlers
 * write keys such as ktypeid, sltypeid, filter and ptypeid into it, and each grid refresh sends it
 * back through the pager. The warehouse and query-condition dialogs update PageParams, redraw the
 * labels through UpdateLable and reload the current page, reselecting the previous row. Much of
 * the behaviour branches on SysData.TraDevVersion, with versions 2, 3 and 4 adding their own
 * columns, buttons or detail paths.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClientScheme;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Report;
using GraspControls;
using CarpaClient.Base;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page whose grid data comes through PhysicalRemainingServiceProxy; LimitType and Limit
    /// together give the permission pair (751 with LimitRight4) that DoPDisTribute also checks.
    /// </summary>
    public class PhysicalRemaining : CarpaClientScheme.Report.ReportPage<PhysicalRemainingServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
            // The grid configuration id is set only after base initialization has run.
            MainForm.Grid.ConfigID = 1085;
        }

        /// <summary>
        /// Paired with Limit below: right number 751 checked at level LimitRight4.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.LimitRight4;
        }

        public override int Limit()
        {
            return 751;
        }

		//添加表格字段
        protected override IList<Column> AppendGridColumns()
        {
            // Puts the main action into tree mode for this page; DoBtnQuery and DoShowList set
            // isTree back to false before opening their flat list views.
            MainAction.isTree = true;
            IList<Column> list = new List<Column>();
            // The comma-separated field list and caption list are matched by position, four fields
            // to four captions, keyed on ptypeid.
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname,basebarcode,unit2", "商品编号,商品全名,条码,辅助单位", "ptypeid", true, true, "*@#$%8", false));

            // Only versions 2 and 3 add extra columns here, version 2 detail fields and version 3
            // serial-number fields; versions 1 and 4 get neither.
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.AddpgDetailField(list, "", true, false);
            }
            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.AddSNGridField(list);
            }

            list.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));

            // The third argument is true only when TraDevVersion is 1, so this secondary-unit
            // column is set up differently from the qty column in other versions.
            list.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));

            // These three text columns are not filled by the server; DoBeforeBind computes them
            // from qty on each bind.
            list.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
            list.Add(HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, HorizontalAlignment.Left, 0));
            list.Add(HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, HorizontalAlignment.Left, 0));

            // goodsorderid is read from the selected row by DoGridDoubleClick when it opens
            // serial-number detail; both columns get false as their third argument, unlike the
            // visible columns above.
            list.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false, true));
            list.Add(HHColumn.IntColumn("Ucode", "Ucode", false, true));
			return list;
        }

        //初始化表头信息,处理一次性操作
        protected override void InitPage()
        {
            // The same title text is reused for the page heading and the printed report name.
            this.Form.Title = "实物库存余量表";
            MainForm.PageTitle.Text = this.Form.Title;
            MainForm.PrintReport.ReportName = this.Form.Title;

            //顶部仓库标签
            TextLabel lb = new TextLabel();
            lb.Text = "";
            lb.Label = "仓库:";
            lb.Width = 150d;
            // UpdateLable finds this label by the name KLable, so the name must stay in step with
            // that lookup.
            lb.Name = "KLable";
            // Each control is added both to the form's control collection and to a layout bar;
            // FindControl lookups elsewhere depend on the first.
            MainForm.Controls.Add(lb);
            MainForm.ThirdLeft.Items.Add(lb);

            TextLabel lb2 = new TextLabel();
            lb2.Text = "";
            lb2.Label = "货位:";
            lb2.Width = 150d;
            // UpdateLable looks up SLLable by name and shows it only when the current warehouse
            // uses storage locations.
            lb2.Name = "SLLable";
            MainForm.Controls.Add(lb2);
            MainForm.ThirdLeft.Items.Add(lb2);

            //过滤下拉
            DropDownEdit dropDown = new DropDownEdit();
            dropDown.Label = "过滤";
            dropDown.Name = "Filter";
            dropDown.SelectedIndex = 0;
            dropDown.DropDownStyle = DropDownStyle.DropDownList;
            dropDown.Width = 150.0;

            // The handler re-reads the index through FindControl, stores it as
            // PageParams["filter"] and reloads through the pager, then gives focus back to the
            // drop-down once the refresh completes.
            dropDown.Change += (System.EventHandler)delegate(object sender, EventArgs e)
            {
                int index = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                this.PageParams["filter"] = index;
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () => MainForm.FindControl<DropDownEdit>("Filter").Focus());
            };

            // Items are added so that each Value equals its position, so the SelectedIndex stored
            // as filter matches the item value; picking the third item stores 2.
            ListItem all = new ListItem();
            all.Text = "全部显示";
            all.Value = 0;
            dropDown.Items.Add(all);

            ListItem nzeroback = new ListItem();
            nzeroback.Text = "不显示数量为0的行";
            nzeroback.Value = 1;
            dropDown.Items.Add(nzeroback);
            
            ListItem zeroberback = new ListItem();
            zeroberback.Text = "只显示数量为0的行";
            zeroberback.Value = 2;
            dropDown.Items.Add(zeroberback);

            MainForm.Controls.Add(dropDown);
            MainForm.ThirdRight.Items.Add(dropDown);

			//底部工具栏
            //列表
            GraspButton dBtn_list = new GraspButton();
            dBtn_list.Text = "列表";
            dBtn_list.Name = "ShowList";
            // Each button's Click is wired to one handler below.
            dBtn_list.Click += new EventHandler(DoShowList);
            MainForm.Controls.Add(dBtn_list);
            MainForm.BottomLeft.Items.Add(dBtn_list);

            GraspButton graspButton = new GraspButton();
            graspButton.Text = "选择仓库";
            graspButton.Name = "SelectKtype";
            graspButton.Click += new EventHandler(DoSelectKtype);
            MainForm.Controls.Add(graspButton);
            MainForm.BottomLeft.Items.Add(graspButton);

            //查询条件按钮
            GraspButton dBtn_select = new GraspButton();
            dBtn_select.Text = "查询条件";
            dBtn_select.Name = "doQuery";
            dBtn_select.Click += new EventHandler(DoQuery);
            MainForm.Controls.Add(dBtn_select);
            MainForm.BottomLeft.Items.Add(dBtn_select);

            // Exactly one of the two buttons stays visible: with storage locations on, the
            // warehouse picker is hidden and the query-condition dialog (which also sets a
            // location) is shown; otherwise the reverse.
            if (SysCon.UseStockLocation)
            {
                graspButton.IsVisible = false;
            }
            else
            {
                dBtn_select.IsVisible = false;
            }

            GraspButton getUnitQty = new GraspButton();
            getUnitQty.Text = "商品分布";
            getUnitQty.Name = "GetUnitQty";
            getUnitQty.Click += new EventHandler(DoPDisTribute);
            MainForm.Controls.Add(getUnitQty);
            MainForm.BottomLeft.Items.Add(getUnitQty);

            GraspButton graspButtonQuoteCost = new GraspButton();
            graspButtonQuoteCost.Text = "批次详情";
            graspButtonQuoteCost.Name = "BatchDetail";
            graspButtonQuoteCost.Click += new EventHandler(DoBatchDetail);
            MainForm.Controls.Add(graspButtonQuoteCost);
            MainForm.BottomLeft.Items.Add(graspButtonQuoteCost);


            GraspButton graspButton_Bill = new GraspButton();
            graspButton_Bill.Text = "库存明细";
            graspButton_Bill.Name = "GetPhysicalDetail";
            graspButton_Bill.Click += new EventHandler(DoPhysicalDetail);
            MainForm.Controls.Add(graspButton_Bill);
            MainForm.BottomLeft.Items.Add(graspButton_Bill);


            GraspButton GraspButtonsn = new GraspButton();
            // The caption reads as serial numbers in version 3 and as the KwTypeName detail
            // otherwise, and the button shows only in versions 3 and 4, the two cases Dosndetail
            // handles.
            GraspButtonsn.Text = SysData.TraDevVersion == 3 ? "序列号" : SysData.KwTypeName + "明细";
            GraspButtonsn.Name = "sndetail";
            GraspButtonsn.IsVisible = SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4;
            GraspButtonsn.Click += new EventHandler(Dosndetail);
            MainForm.Controls.Add(GraspButtonsn);
            MainForm.BottomLeft.Items.Add(GraspButtonsn);


            GraspButton GraspButtonquery = new GraspButton();
            GraspButtonquery.Text = "查询";
            GraspButtonquery.Name = "query";
            GraspButtonquery.Click += new EventHandler(DoBtnQuery);
            MainForm.Controls.Add(GraspButtonquery);
            MainForm.BottomLeft.Items.Add(GraspButtonquery);

            #region 事件绑定
            // ParentIdParam ptypeid matches the drill-down in DoGridDoubleClick, which writes the
            // clicked class's ptypeid into PageParams and refreshes.
            this.MainForm.BaseInfoTreeView.TypeName = "ptype";
            this.MainForm.Grid.ParentIdParam = "ptypeid";
            this.MainForm.Grid.TypeIdField = "ptypeid";
            // Form_Loaded runs after the form is loaded, so the labels can be found by name when
            // UpdateLable runs.
            this.MainForm.Loaded += new EventHandler(Form_Loaded);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            #endregion

            ReportCommon.ForBack(MainForm, false, "", "");
        }
        void Form_Loaded(object sender, EventArgs e)
        {
            // Sets the board display and fills the warehouse and location labels from the current
            // PageParams.
            IsShowTree();
            UpdateLable();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before each bind, so board display, unit barcode columns, derived quantities
            // and cost masking are reapplied on every refresh, filter change or drill-down.
            ReportCommon.IsShowBoard(MainForm, true);
            ReportCommon.GetGRIDUnitBarCode(MainForm.Grid, "ucode", "barcode", "barcode");
            PageParams.GetValue<int>("UnitMode");
            // The three auxiliary quantity columns are all derived from qty. unitqty follows the
            // UnitMode value (default -1); unitqty1 and unitqty2 always use units 1 and 2.
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1), 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty1", "qty", 1, 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty2", "qty", 2, 0);

            // Masking is redone on each bind because each refresh rebuilds the grid's data.
            DoCostLimit();
            IsShowTree();
        }

        /// <summary>
        /// A class row (sonnum not 0) drills down by replacing PageParams["ptypeid"] and
        /// refreshing; a leaf row opens serial-number detail or stock detail as decided below.
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            int goodsorderid = 0;
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["ptypeid"] = rowData["ptypeid"].ToString();
                this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                return;
            }

            switch (SysData.TraDevVersion)
            {
                case 3://序列号管理
                    {

                        // Serial-number detail needs the qty column to be the one clicked and the
                        // product to have snmancode 1; any other click on a leaf row falls through
                        // to stock detail.
                        if (MainForm.Grid.SelectedColumn.DataField == "qty" && rowData.GetValue<int>("sonnum", 0) == 0 && rowData.GetValue<int>("snmancode") == 1)
                        {
                            // Cost models 0 and 3 are accepted; any other model is passed to
                            // UIUtils.CheckError with a true condition and that message.
                            int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid")));
                            switch (iCostModel)
                            {
                                case 0:
                                case 3:
                                    break;
                                default:
                                    UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                                    break;
                            }
                            // For cost model 3 the lookup uses goodsorderid 0; for model 0 it uses
                            // the row's hidden goodsorderid value.
                            if (iCostModel == 3)//手工指定
                            {
                                goodsorderid = 0;
                            }
                            else
                            {
                                goodsorderid = rowData.GetValue<int>("goodsorderid");
                            }
                            IHashObject param = new HashObject();
                            param["type"] = "1";
                            param["goodsorderid"] = goodsorderid;
                            param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                            // The warehouse comes from PageParams, not the row, so the lookup
                            // follows the warehouse currently selected for the page.
                            param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);

                            param["sndetailstr"] = string.Empty;
                            ReportCommon.Sn_GetSnShowGoodsDetail("P", param, MainForm.Grid);
                        }
                        else if (rowData.GetValue<int>("sonnum", 0) == 0)
                        {
                            DoPhysicalDetail(sender, e);
                        }

                    }
                    break;
                default:
                    {
                        if (rowData.GetValue<int>("sonnum", 0) == 0)
                        {
                            DoPhysicalDetail(sender, e);
                        }
                    }
                    break;
            }
        }

        public override void IsShowTree()
        {
            ReportCommon.IsShowBoard(MainForm, true);
        }

        /// <summary>
        /// Runs only when the operator lacks right 403 at LimitRight1; otherwise the cost columns
        /// are left as they are.
        /// </summary>
        internal void DoCostLimit()
        {
            #region //判断成本权限
            //成本
            if (!LimitUtils.Limit(403, OperatorLimit.LimitRight1, 0))
            {
                // When pricemode is not 5, P2 and price go in the list argument while P1, total
                // and P3 go in the array; when pricemode is 5, the list is empty and all five
                // names go in the array.
                if (PageParams.GetValue<int>("pricemode") != 5)
                {
                    IList<string> colList = new List<string>();
                    colList.Add("P2");
                    colList.Add("price");
                    ReportCommon.ReplaceMack(MainForm.Grid, colList, new string[] { "P1", "total", "P3" });
                }
                else
                {
                    IList<string> colList = new List<string>();
                    ReportCommon.ReplaceMack(MainForm.Grid, colList, new string[] { "P1", "total", "P2", "P3", "price" });
                }
            }
            #endregion
        }

        /// <summary>
        /// Shows serial-number detail (version 3) or KwTypeName detail (version 4) for the selected
        /// leaf product; other versions get an empty message and open nothing.
        /// </summary>
        internal void Dosndetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }


            IHashObject rowData = MainForm.Grid.SelectedRowData;
            string strError = string.Empty;

            switch (SysData.TraDevVersion)
            {
                case 3: strError = "类商品，没有序列号"; break;
                case 4: strError = "类商品，没有" + SysData.KwTypeName; break;
                default: strError = string.Empty; break;
            }
            // Class rows are rejected with the version-specific message chosen just above.
            UIUtils.CheckError(rowData.GetValue<int>("sonnum", 0) > 0, strError);


            switch (SysData.TraDevVersion)
            {
                case 3:
                    {
                        // The same cost-model rule as in DoGridDoubleClick applies: only models 0
                        // and 3 are accepted.
                        int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid")));
                        switch (iCostModel)
                        {
                            case 0:
                            case 3:
                                break;
                            default:
                                UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                                break;
                        }

                        IHashObject param = new HashObject();
                        param["type"] = "1";
                        // Unlike the double-click path, goodsorderid is always 0 here, and the
                        // storage location and InitSL entry mode are passed along.
                        param["goodsorderid"] = 0;
                        param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                        param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                        param["sndetailstr"] = string.Empty;

                        param["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                        param["entermode"] = "InitSL";
                        param["IsSLtypeVisible"] = PageParams.GetValue<string>("IsSLtypeVisible", "0");
                        ReportCommon.Sn_GetSnShowGoodsDetail("P", param, MainForm.Grid);
                    }
                    break;
                case 4:
                    {
                        string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                        // The product's cakwmancode is read from the base-info cache and converted
                        // through a string; a stored value of 1 allows the detail, any other value
                        // is passed to CheckError.
                        int kwUse = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "cakwmancode").ToString());
                        if (kwUse != 1)
                        {
                            UIUtils.CheckError(true, "不是" + SysData.KwTypeName + "商品,不能查看" + SysData.KwTypeName);
                        }

                        int goodsorderid = 0;
                        IHashObject param = new HashObject();
                        param["type"] = "0";
                        param["goodsorderid"] = goodsorderid;
                        param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                        param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                        param["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                        param["cmode"] = "P";
                        param["kwstr"] = string.Empty;
                        param["writeState"] = "R";
                        param["pdmode"] = "PY";
                        // Same warehouse test as UpdateLable, where a result of 1 means the
                        // warehouse uses storage locations.
                        param["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(PageParams.GetValue<string>("ktypeid", string.Empty));
                        ReportCommon.Sn_GetKwShowGoodsDetail("P", param, MainForm.Grid);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the product distribution view for the selected row as a modal dialog.
        /// </summary>
        internal void DoPDisTribute(object sender, EventArgs e)
        {
            if ((object)MainForm.Grid.SelectedRowData == null)
            {
                return;
            }

            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            IHashObject rowData = MainForm.Grid.SelectedRowData;
            var action = new PhysicalProdFBListAction();
            // arightprint is 1 when the operator holds the page's own permission pair, 751 at
            // LimitRight4, and 0 otherwise.
            action.PageParams["arightprint"] = (LimitUtils.Limit(751, OperatorLimit.LimitRight4, 0) ? 1 : 0);
            action.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");
            action.PageParams["period"] = "";
            // The distribution always covers all warehouses ("00000") and ignores the page's
            // current warehouse.
            action.PageParams["ktypeid"] = "00000";
            action.PageParams["operator"] = UserInfo.UserID;
            // norighy is 1 when the operator lacks right 727 at LimitRight1, and 0 when it is
            // held.
            if (!LimitUtils.Limit(727, OperatorLimit.LimitRight1, 0))
            {
                action.PageParams["norighy"] = 1;
            }
            else
            {
                action.PageParams["norighy"] = 0;
            }


            action.ExecuteModal();
        }

        /// <summary>
        /// Missing warehouse, product or location ids fall back to "00000" before the date dialog
        /// opens.
        /// </summary>
        internal void DoPhysicalDetail(object sender, EventArgs e)
        {
            if ((object)MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject param = new HashObject();
            param["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            param["ptypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid", "00000");
            param["kwtypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("kwtypeid", "00000");
            DisQueryAction(param);
        }

        /// <summary>
        /// Opens a daily date-input dialog with an end-date field and, on Ok, a stock detail page
        /// in the MDI area; the whole path requires right 808 (checked with third argument 1).
        /// </summary>
        private void DisQueryAction(IHashObject param)
        {
            if (!LimitUtils.Limit(808, OperatorLimit.LimitRight1, 1))
            {
                return;
            }
            var ptypeid = param.GetValue<string>("ptypeid", string.Empty);
            var ktypeid = param.GetValue<string>("ktypeid", string.Empty);
            var kwtypeid = param.GetValue<string>("kwtypeid", string.Empty);
            InputBasePageAction pageAction = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.每日;
            mode.Lable.Add(InputUnit.结束日期);
            pageAction.PageParams["mode"] = mode;

            // The Ok handler is attached before ExecuteModal, so it is in place when the dialog
            // returns.
            pageAction.Form.Ok += (sender1, e1) =>
            {
                var action = new PhysicalDetail();
                // The detail page starts from the dialog's result, then its lable list gets name
                // and warehouse entries whose values are stored as pfullname and kfullname.
                action.PageParams = pageAction.result;

                var lable = action.PageParams.GetValue<List<InputUnit>>("lable", null);
                lable.Add(InputUnit.名称);
                action.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname"); ;
                lable.Add(InputUnit.仓库);
                action.PageParams["kfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname");
                action.PageParams["lable"] = lable;

                action.PageParams["mode"] = "P";
                action.PageParams["ptypeid"] = ptypeid;
                action.PageParams["ktypeid"] = ktypeid;
                action.PageParams["kwtypeid"] = kwtypeid;
                // vchtype "0" and an empty atypeid are passed along with the P mode to the detail
                // page.
                action.PageParams["vchtype"] = "0";
                action.PageParams["atypeid"] = string.Empty;

                action.PageParams["period"] = SysData.Period;
                action.PageParams["operator"] = UserInfo.UserID;
                action.PageParams["operatorid"] = UserInfo.UserID;

                action.ExecuteMDI();
            };
            pageAction.ExecuteModal();
        }
        
        /// <summary>
        /// Shows batch detail for one leaf product in one chosen warehouse; the checks below reject
        /// the warehouse total, class rows and cost model 0.
        /// </summary>
        internal void DoBatchDetail(object sender, EventArgs e)
        {
            if ((object)this.MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            string ptypeid = rowData.GetValue<string>("ptypeid");
            int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            // An empty ktypeid or "00000" means all warehouses are summed, so a single warehouse
            // must be picked first.
            UIUtils.CheckError((this.PageParams["ktypeid"].ToString() == string.Empty || this.PageParams["ktypeid"].ToString() == "00000"), "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError((rowData.GetValue<int>("sonnum", 0) > 0), "不能查看某类商品的批次详情！");
            UIUtils.CheckError(iCostModel == 0, "该商品成本算法是加权平均法，不能查看批次！");

            IHashObject param = new HashObject();
            // szrightmodify is "01" when the operator holds right 246 at LimitRight2, else "00".
            param["szrightmodify"] = LimitUtils.Limit(246, OperatorLimit.LimitRight2, 0) ? "01" : "00";
            param["ptypeid"] = ptypeid;
            param["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            param["kwtypeid"] = string.Empty;
            param["btypeid"] = string.Empty;
            param["lmode"] = iCostModel;
            param["cmode"] = "R";
            param["clib"] = "G";
            param["pdmode"] = "PY";


            param["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
            // In version 4, a product that ClientBillUtils.IsKwManCode reports true for uses the
            // Kw batch view; every other case uses the physical batch view with the same
            // parameters.
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(ptypeid))
            {
                var action = new CheckGoodsBatchKWAction();
                param.CopyTo(action.PageParams);
                action.ExecuteModal();
            }
            else
            {
                var action = new CheckGoodsBatchPhysicalAction();
                param.CopyTo(action.PageParams);
                action.ExecuteModal();
            }



        }
        /// <summary>
        /// Opens the base-info selector in KC mode; on Ok it opens a flat remaining-stock list
        /// across all products for the current warehouse.
        /// </summary>
        internal void DoBtnQuery(object sender, EventArgs e)
        {
            BaseInfoSelectAction bi_action = new BaseInfoSelectAction();
            bi_action.PageParams["cmode"] = "KC";
            bi_action.ExecuteModal();
            bi_action.Form.Ok += (sender1, e1) =>
            {
                var action = new PhysicalRemainingList();
                MainAction.isTree = false;
                // The list starts from a copy of this page's PageParams, then overrides the keys
                // below; sztext carries the selector's custom value, defaulting to empty.
                PageParams.CopyTo(action.PageParams);
                action.PageParams["ptypeid"] = "00000";
                action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty); ;
                action.PageParams["memo"] = 1;
                action.PageParams["level"] = 0;
                action.PageParams["dqty"] = 1;
                action.PageParams["sztext"] = bi_action.PageParams.GetValue<string>("custom", "");

                action.ExecuteMDI();
            };
		}

        /// <summary>
        /// Opens a list-style dialog for the selected product; on Ok the chosen style decides which
        /// product scope the flat list covers.
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            var action = new GetListStyleAction();
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            action.PageParams["ptypeid"] = rowData["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowData["ptypeid"].ToString(), "pfullname");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                int index = action.Form.ListStyle.SelectedIndex;
                // Style index 0 or an empty ptypeid lists all products ("00000"); any other index
                // requires the product to be a class, so a cached sonnum of 0 or less closes the
                // dialog and reports an error.
                if (index == 0 || string.IsNullOrEmpty(ptypeid))
                {
                    ptypeid = "00000";
                }
                else if (AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<int>("sonnum") <= 0)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }

                var ac = new PhysicalRemainingList();
                MainAction.isTree = false;
                PageParams.CopyTo(ac.PageParams);
                // Example: index 1 on a class row with sonnum 3 keeps that class's ptypeid; index
                // 0 always gives "00000".
                ac.PageParams["ptypeid"] = index == 0 ? "00000" : ptypeid;
                ac.PageParams["memo"] = 1;
                ac.PageParams["level"] = 0;
                ac.PageParams["dqty"] = 1;
                // The flat list always starts unfiltered with empty search text, whatever filter
                // this page has.
                ac.PageParams["filter"] = 0;//过滤
                ac.PageParams["sztext"] = string.Empty;
                ac.ExecuteMDI();
            };
        }

        /// <summary>
        /// Opens a warehouse selector; on Ok the first returned row sets ktypeid and kfullname, the
        /// labels are redrawn and the current page reloads.
        /// </summary>
        internal void DoSelectKtype(object sender, EventArgs e)
        {
            TcBasePageAction bi_action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            selectorEdit.TypeName = "ktype";
            selectorEdit.ModeName = "kalltypemode";
            bi_action.Form.Tag = selectorEdit;
            bi_action.PageParams["basetype"] = "k";
            bi_action.PageParams["parid"] = "00000";
            bi_action.PageParams["flag"] = false;
            bi_action.PageParams["havqty"] = false;
            bi_action.PageParams["modename"] = "ktype";
            bi_action.PageParams["ktypeid"] = string.Empty;
            bi_action.Form.Ok += (sender1, e1) =>
            {
                IHashObjectList objecList = ((TcBasePageAction)bi_action.Form.Action).ReturnRowDataList;
                // Only the first returned row is used; an empty id becomes "00000" and an empty
                // name becomes the all-warehouses caption.
                PageParams["ktypeid"] = ((object)objecList[0].GetValue<string>("ktypeid")).ToString() == string.Empty ? "00000" : ((object)objecList[0].GetValue<string>("ktypeid")).ToString();
                PageParams["kfullname"] = ((object)objecList[0].GetValue<string>("kfullname")).ToString() == string.Empty ? "全部仓库" : ((object)objecList[0].GetValue<string>("kfullname")).ToString();
                UpdateLable();

                // Row and page indexes are taken before RefreshPage so the callback can reselect
                // the same row position after the reload.
                int index = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, index); });
            };

            bi_action.ExecuteModal();
        }

        /// <summary>
        /// Refreshes both labels from cached base info; an empty id is looked up as "00000".
        /// </summary>
        private void UpdateLable()
        {
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            MainForm.FindControl<TextLabel>("KLable").Text = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", (ktypeid == "") ? "00000" : ktypeid, "kfullname")).ToString();
            string sltypeid = PageParams.GetValue<string>("sltypeid", "");
            MainForm.FindControl<TextLabel>("SLLable").Text = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", (sltypeid == "") ? "00000" : sltypeid, "slfullname")).ToString();
            // The location label is shown only when IsKtypeUseSL returns 1 for the current
            // warehouse.
            MainForm.FindControl<TextLabel>("SLLable").IsVisible = AppUtilsClient.IsKtypeUseSL(ktypeid) == 1 ? true : false;
        }

        /// <summary>
        /// Opens the warehouse-and-location query dialog; on Ok its whole result is copied into
        /// PageParams before the four id and name keys are normalized.
        /// </summary>
        internal void DoQuery(object sender, EventArgs e)
        {
            InputKSlPageAction action = new InputKSlPageAction();

            action.Form.Ok += (sender1, e1) =>
            {
                var data = (IHashObject)action.result;
                data.CopyTo(base.PageParams);
                // Empty ids become "00000" and empty names get the all-warehouses or all-locations
                // captions, the same defaults DoSelectKtype uses.
                base.PageParams["ktypeid"] = ((object)data.GetValue<string>("ktypeid")).ToString() == string.Empty ? "00000" : ((object)data.GetValue<string>("ktypeid")).ToString();
                base.PageParams["kfullname"] = ((object)data.GetValue<string>("kfullname")).ToString() == string.Empty ? "全部仓库" : ((object)data.GetValue<string>("kfullname")).ToString();
                base.PageParams["sltypeid"] = ((object)data.GetValue<string>("sltypeid")).ToString() == string.Empty ? "00000" : ((object)data.GetValue<string>("sltypeid")).ToString();
                base.PageParams["slfullname"] = ((object)data.GetValue<string>("slfullname")).ToString() == string.Empty ? "全部货位" : ((object)data.GetValue<string>("slfullname")).ToString();
                UpdateLable();
                // As in DoSelectKtype, the current row and page are remembered so the reload
                // returns to them.
                int index = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, index); });
            };
            action.ExecuteModal();
        }
    }
}
