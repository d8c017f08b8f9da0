/*
 * Drives a sales-cost report page: it defines the grid columns, including two computed margin
 * columns, and builds three drop-downs and three buttons in InitPage. The bill-type and note-type
 * drop-downs store their choices in fnVchType and fnBillType. FilterDate then joins those two
 * fields and the red-reversal filter into one "filter" string in PageParams and reloads the
 * current grid page. The condition dialog writes its result into the same PageParams before it
 * reloads. Before each data bind, the cost and margin columns are passed to
 * ReportCommon.ReplaceToMack unless permission 403 with ReadDetail is granted.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using SelneFen.Report;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public partial class QryDataGoodsSaleCostList : ReportPage<QryDataGoodsSaleCostListServiceProxy>
    {
        /// <summary>
        /// Voucher type chosen in the BillType drop-down. The default of 0 means FilterDate adds no
        /// vchtype clause, so every voucher type is shown.
        /// </summary>
        private int fnVchType;
        /// <summary>
        /// 票据类型：-1：所有；0：自定义类型；1：收据；2：税票；
        /// </summary>
        private int fnBillType = -1;

        #region 加载窗口

        /// <summary>
        /// Sets the print name, turns the tree mode off and gives the grid its config ID.
        /// AppendGridColumns also calls this, so these settings are in place before the columns are
        /// returned.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            MainForm.PrintReport.ReportName = "销售成本表";
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 234;
        }

        #endregion

        #region 操作权限

        /// <summary>
        /// Returns the fixed value 234, the same number used as the grid's ConfigID in Initialize.
        /// </summary>
        public override int Limit()
        {
            var result = 0;
            result = 234;
            return result;
        }

        #endregion

        #region 窗口内容初始化

        /// <summary>
        /// Builds the full column list in display order. Each flag pair decides visibility and
        /// related options, so hidden key columns such as vchcode and rowfontcolor still carry data
        /// for the handlers.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            this.Initialize();
            var result = new List<Galbenia.Windows.Controls.Column>();
            result.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            result.Add(HHColumn.DateColumn("日期", "date", true, true));
            result.Add(HHColumn.TextColumn("单据编号", "number", true));
            result.Add(HHColumn.TextColumn("摘要", "summary", true));
            result.Add(HHColumn.TotalColumn("销售收入", "discounttotal", true));
            result.Add(HHColumn.TotalColumn("销售成本", "costtotal", true));
            result.Add(HHColumn.TotalColumn("销售运费", "feetotal", true));
            result.Add(HHColumn.TotalColumn("优惠", "yhTotal", true));
            // Gross margin is computed per row from three columns. For example, income 100 minus
            // cost 60 minus freight 5 gives 35.
            result.Add(HHColumn.ExpressionNumberColumn("销售毛利", "xsml", "discounttotal - costtotal - feetotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // Margin after discount builds on the xsml column above, so it must stay after it.
            // Continuing the example, 35 minus a discount of 3 gives 32.
            result.Add(HHColumn.ExpressionNumberColumn("优惠后毛利", "yhhml", "xsml - yhtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // Hidden column that holds the row flag FilterDate tests with rowfontcolor = 'F' when
            // red-reversal rows are excluded.
            result.Add(HHColumn.TextColumn("red", "rowfontcolor", false));
            result.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
            result.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8"));
            result.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8"));
            result.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
            result.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            return result;
        }

        #endregion

        #region 窗口事件

        /// <summary>
        /// Wired to BeforeDataBind, so the permission masking is applied again on every bind, not
        /// only once.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.CheckLimit();
        }

        /// <summary>
        /// Opens the modal condition dialog in document mode and lists which input units it shows
        /// and which appear on the label. Only the Ok handler changes the page; cancelling leaves
        /// PageParams and the grid untouched.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputBasePageAction();
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Document;
            //单据查询模式下显示控件
            inputMode.Units.Add(InputUnit.Lable);
            inputMode.Units.Add(InputUnit.TimeUnit);
            inputMode.Units.Add(InputUnit.StockUnit);
            inputMode.Units.Add(InputUnit.RelatedCompanyUnit);
            //单据查询模式下隐藏控件
            inputMode.Lable.Add(InputUnit.NoteTypeUnit);
            inputMode.Lable.Add(InputUnit.Lable);
            inputMode.Lable.Add(InputUnit.TimeUnit);
            inputMode.Lable.Add(InputUnit.StockUnit);
            inputMode.Lable.Add(InputUnit.RelatedCompanyUnit);
            action.PageParams["mode"] = inputMode;
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog result is merged into PageParams, so any "filter" set earlier by
                // FilterDate stays in place alongside the new conditions.
                action.result.CopyTo(this.PageParams);
                // Row and page are captured before the refresh so the callback can reselect the
                // same row on the same page after the data reloads.
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                this.MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// With no row selected, the index is -1 and nothing opens. Otherwise the selected row's
        /// data is handed to the bill viewer as a modal window.
        /// </summary>
        internal void DoShowBill(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Modal, null);
        }

        /// <summary>
        /// Opens the cost-detail page for the selected row. It stops early if the grid row check
        /// fails or there is no row data.
        /// </summary>
        internal void DoCostDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow((Galbenia.Windows.Controls.XWGrid)MainForm.Grid))
            {
                return;
            }
            var data = MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            // Keys passed to the detail page: product, current operator, voucher type and id,
            // date, and the warehouse from the current query. The warehouse falls back to an empty
            // string when no ktypeid condition was set.
            var dic = new HashObject();
            dic["ptypeid"] = data.GetValue("ptypeid", "");
            dic["operator"] = UserInfo.UserID;
            dic["vchtypeid"] = data.GetValue<int>("vchtype");
            dic["vchid"] = data.GetValue<int>("vchcode");
            dic["date"] = data.GetValue<DateTime>("date");
            dic["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
            //打开新窗口
            var action = new QryDataGoodsSaleCostDetail();
            dic.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            this.DoShowBill(sender, e);
        }

        /// <summary>
        /// The note-type items are fixed, so the selected index maps straight to fnBillType. Index
        /// 0 gives -1 (no billtype clause), and index 3 gives 2. An index outside 0–3 leaves the
        /// field unchanged.
        /// </summary>
        internal void DoNoteTypeChange(object sender, EventArgs e)
        {
            var selectTypeIndex = MainForm.FindControl<DropDownEdit>("NoteType").SelectedIndex;
            switch (selectTypeIndex)
            {
                case 0:
                    //全部类型
                    fnBillType = -1;
                    break;
                case 1:
                    //自定义类型
                    fnBillType = 0;
                    break;
                case 2:
                    //收据
                    fnBillType = 1;
                    break;
                case 3:
                    //税票
                    fnBillType = 2;
                    break;
            }
            this.FilterDate("NoteType");
        }

        internal void DoBillTypeChange(object sender, EventArgs e)
        {
            // Reads the item Value rather than the index. Items 3, 6, 7 and 8 are added only under
            // some SysData settings, so indexes shift, but the Value numbers stay the same. Any
            // value not listed in the switch keeps the previous fnVchType.
            var selectTypeIndex = Convert.ToInt32(MainForm.FindControl<DropDownEdit>("BillType").Value);
            switch (selectTypeIndex)
            {
                case 0:
                    //全部票据
                    fnVchType = 0;
                    break;
                case 1:
                    //销售单
                    fnVchType = 11;
                    break;
                case 2:
                    //销售退货单
                    fnVchType = 45;
                    break;
                case 3:
                    //借出转销售
                    fnVchType = 89;
                    break;
                case 4:
                    //委托结算单
                    fnVchType = 26;
                    break;
                case 5:
                    //销售换货单
                    fnVchType = 142;
                    break;
                case 6:
                    //组合套件销售单
                    fnVchType = 161;
                    break;
                case 7:
                    //加盟店配送单
                    fnVchType = 185;
                    break;
                case 8:
                    //加盟店配送退货，入库单
                    fnVchType = 188;
                    break;
            }
            // The note type applies only to the sales and sales-return vouchers (11 and 45). For
            // any other type, the drop-down is hidden, reset to its first item, and fnBillType is
            // set to -1 so FilterDate drops the billtype clause.
            var fnBillTypeList = new List<int> { 11, 45 };
            if (!fnBillTypeList.Contains(fnVchType))
            {
                MainForm.FindControl<DropDownEdit>("NoteType").IsVisible = false;
                MainForm.FindControl<DropDownEdit>("NoteType").SelectedIndex = 0;
                fnBillType = -1;
            }
            else
            {
                MainForm.FindControl<DropDownEdit>("NoteType").IsVisible = true;
            }
            this.FilterDate("BillType");
        }

        internal void DoFilterChange(object sender, EventArgs e)
        {
            this.FilterDate("Filter");
        }

        /// <summary>
        /// Enables collapse, distribution and grouping once the grid is loaded.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowCollapse = true;
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
        }

        /// <summary>
        /// Rebuilds the "filter" string from the current selections and reloads the current page.
        /// The name of the control that triggered it is focused again after the reload. Each part
        /// is added only when active, and parts are joined with " and ".
        /// </summary>
        public void FilterDate(string controlName = "")
        {
            // Example: with fnVchType 11, fnBillType 2 and the Filter drop-down at index 1, the
            // result is "(vchtype = 11) and (billtype = 2) and rowfontcolor = 'F'". With every
            // choice at its default, the result is an empty string.
            var where = fnVchType > 0 ? "(vchtype = " + fnVchType + ")" : "";
            if (fnBillType >= 0)
            {
                where = fnVchType <= 0 ? "(billtype = " + fnBillType + ")" : where + " and (billtype = " + fnBillType + ")";
            }
            var control = MainForm.FindControl<DropDownEdit>("Filter");
            // Tests the selected index, not the item value ("All" or "F"), so index 0 means no
            // reversal clause.
            var allText = control.SelectedIndex == 0 ? "" : "rowfontcolor = 'F'";
            if (allText != "")
            {
                where = where != "" ? where + " and " + allText : allText;
            }
            this.PageParams["filter"] = where;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var pageindex = MainForm.Grid.Pager.PageIndex;
            // The refresh keeps the same page index and reselects the previous row after the data
            // arrives. The focus call then finds the control by the name passed in.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>(controlName).Focus();
            });
        }

        #endregion

        #region  检查操作权限

        /// <summary>
        /// Returns at once when permission 403 with ReadDetail is granted. Otherwise it passes the
        /// cost and both margin column names to ReportCommon.ReplaceToMack on every bind.
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.ReadDetail))
            {
                return;
            }
            ReportCommon.ReplaceToMack((Galbenia.Windows.Controls.XWGrid)MainForm.Grid, new string[] { "CostTotal", "xsml", "yhhml" });
        }

        #endregion

        #region  窗口控件

        protected override void InitPage()
        {
            //窗口标题
            Form.Title = "商品销售成本表";

            MainForm.PageTitle.Text = Form.Title;

            //票据类型
            var noteType = new DropDownEdit();
            noteType.IsVisible = false;
            noteType.Label = "票据类型";
            noteType.Name = "NoteType";
            noteType.SelectedIndex = 0;
            noteType.DropDownStyle = DropDownStyle.BaseDropDownList;
            noteType.Change += new EventHandler(DoNoteTypeChange);
            //全部类型
            var notetype0 = new ListItem();
            notetype0.Text = "全部类型";
            // The Value numbers here match the selected indexes that DoNoteTypeChange switches on.
            notetype0.Value = 0;
            noteType.Items.Add(notetype0);
            //自定义类型
            var notetype1 = new ListItem();
            notetype1.Text = "自定义类型";
            notetype1.Value = 1;
            noteType.Items.Add(notetype1);
            //收据
            var notetype2 = new ListItem();
            notetype2.Text = "收据";
            notetype2.Value = 2;
            noteType.Items.Add(notetype2);
            //税票
            var notetype3 = new ListItem();
            notetype3.Text = "税票";
            notetype3.Value = 3;
            noteType.Items.Add(notetype3);
            MainForm.Controls.Add(noteType);
            MainForm.SecongRight.Items.Add(noteType);

            //单据类型
            var wareBillType = new DropDownEdit();
            wareBillType.Label = "单据类型";
            wareBillType.Name = "BillType";
            wareBillType.SelectedIndex = 0;
            wareBillType.DropDownStyle = DropDownStyle.BaseDropDownList;
            wareBillType.Change += new EventHandler(DoBillTypeChange);

            var bill0 = new ListItem();
            bill0.Text = "全部单据";
            bill0.Value = 0;
            wareBillType.Items.Add(bill0);

            //销售单
            var bill1 = new ListItem();
            bill1.Text = "销售单";
            bill1.Value = 1;
            wareBillType.Items.Add(bill1);

            //销售退货单
            var bill2 = new ListItem();
            bill2.Text = "销售退货单";
            bill2.Value = 2;
            wareBillType.Items.Add(bill2);

            //借出转销售单
            if (!SysData.FINANCE)
            {
                var bill3 = new ListItem();
                bill3.Text = "借出转销售单";//借出转销售单
                bill3.Value = 3;
                wareBillType.Items.Add(bill3);
            }

            var bill4 = new ListItem();
            bill4.Text = "委托结算单";
            bill4.Value = 4;
            wareBillType.Items.Add(bill4);

            //销售换货单
            var bill5 = new ListItem();
            bill5.Text = "销售换货单";
            bill5.Value = 5;
            wareBillType.Items.Add(bill5);

            //组合套件销售单
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4)
            {
                var bill6 = new ListItem();
                bill6.Text = "组合套件销售单";
                bill6.Value = 6;
                wareBillType.Items.Add(bill6);
            }

            // Both franchise items are added only when MenType is 2.
            if (SysData.MenType == 2)
            {
                //加盟店配送单                          
                var bill7 = new ListItem();
                bill7.Text = "加盟店配送单";
                bill7.Value = 7;
                wareBillType.Items.Add(bill7);

                //加盟店配送退货入库单                            
                var bill8 = new ListItem();
                bill8.Text = "加盟店配送退货入库单";
                bill8.Value = 8;
                wareBillType.Items.Add(bill8);
            }

            MainForm.Controls.Add(wareBillType);
            MainForm.SecongRight.Items.Add(wareBillType);

            //红冲过滤
            var filter = new DropDownEdit();
            filter.Label = "红冲过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.BaseDropDownList;
            filter.Change += new EventHandler(DoFilterChange);

            var filter0 = new ListItem();
            filter0.Text = "全部显示";
            filter0.Value = "All";
            filter.Items.Add(filter0);

            var filter1 = new ListItem();
            filter1.Text = "不显示红冲单据";
            filter1.Value = "F";
            filter.Items.Add(filter1);

            MainForm.Controls.Add(filter);
            MainForm.SecongRight.Items.Add(filter);

            //查询条件
            var bottomleft1 = new GraspButton();
            bottomleft1.Text = "查询条件";
            bottomleft1.Name = "ConditionQuery";
            bottomleft1.Click += new EventHandler(this.DoConditionQuery);
            MainForm.Controls.Add(bottomleft1);
            MainForm.BottomLeft.Items.Add(bottomleft1);

            //查看单据
            var bottomlefetb = new GraspButton();
            bottomlefetb.Text = "查看单据";
            bottomlefetb.Name = "ShowBill";
            bottomlefetb.Click += new EventHandler(this.DoShowBill);
            MainForm.Controls.Add(bottomlefetb);
            MainForm.BottomLeft.Items.Add(bottomlefetb);

            //成本明细
            var bottomleft3 = new GraspButton();
            bottomleft3.Text = "成本明细";
            bottomleft3.Name = "CostDetail";
            bottomleft3.Click += new EventHandler(this.DoCostDetail);
            MainForm.Controls.Add(bottomleft3);
            MainForm.BottomLeft.Items.Add(bottomleft3);

            //绑定事件
            MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
        }

        #endregion
    }
}
