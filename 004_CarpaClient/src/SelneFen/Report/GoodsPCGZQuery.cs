/*
 * Builds a batch-tracking report that shows bill rows for a chosen product and batch number,
 * always as a flat grid with no tree. The condition dialog writes its result into PageParams.
 * Depending on a server check, it may first open a product picker before the grid reloads. Before
 * each bind, DoBeforeBind copies the chosen product and batch into header labels and hides the
 * price and amount columns unless a browse check on 403 passes. DoLoaded uses the same check to
 * decide whether distributing stays on. The button and a double-click both open the selected row's
 * bill.
 */
using CarpaClient;
using CarpaClient.Common;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Report
{
    [EntryMeta("商品批次跟踪", "Report.商品批次跟踪", "Limit")]
    public class GoodsPCGZQuery : CarpaClientScheme.Report.ReportPage<GoodsPCGZQueryServiceProxy>
    {

        public override int Limit()
        {
            int tablenumber = 252;
            return tablenumber;
        }

        #region 重写基本方法和页面事件

        protected override IList<Column> AppendGridColumns()
        {
            // The page is always flat and uses 252 as its grid configuration id, the same number
            // that Limit returns.
            this.MainAction.isTree = false;
            MainForm.Grid.ConfigID = 252;
            IList<Column> extCol = new List<Column>();
            //单据名称
            extCol.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            //单据vchcode
            extCol.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            //日期
            extCol.Add(HHColumn.DateColumn("日期", "date", true, true));
            //单据编号
            Column numberCol = HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0);
            // The width is set explicitly after TextColumn has built the column; the summary,
            // batch and unit columns below do the same.
            numberCol.Width = new DataGridLength(80);
            extCol.Add(numberCol);
            //摘要
            Column summaryCol = HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left, 0);
            summaryCol.Width = new DataGridLength(80);
            extCol.Add(summaryCol);
            //往来
            extCol.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8",false));
            //库房
            extCol.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true,"*@#$%8",false));

            //库位
            if (SysCon.UseStockLocation)
            {
                // The stock location column exists only when SysCon.UseStockLocation is on, so the
                // position of every column after it depends on that setting.
                extCol.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true,false,false,false));
            }
            //商品
            extCol.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true,"*@#$%8",false));
            //库区
            if (SysData.TraDevVersion == 4)
            {
                // The KW column is added only when SysData.TraDevVersion equals 4.
                extCol.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            //批号
            Column jobnumberCol = HHColumn.TextColumn("批号", "jobnumber", true, true, System.Windows.HorizontalAlignment.Left, 0);
            jobnumberCol.Width = new DataGridLength(70);
            extCol.Add(jobnumberCol);
            //生产日期
            extCol.Add(HHColumn.DateColumn("生产日期","outfactorydate", true, true));
            //有效到期
            extCol.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            //计量单位
            Column unitCol = HHColumn.TextColumn("计量单位", "unit1", true, true, System.Windows.HorizontalAlignment.Left, 0);
            unitCol.Width = new DataGridLength(70);
            extCol.Add(unitCol);
            //数量
            extCol.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            //单价
            extCol.Add(HHColumn.PriceColumn("单价", "price", true, true));
            //金额
            extCol.Add(HHColumn.TotalColumn("金额", "total", true, true));
            extCol.Add(HHColumn.IntColumn("usedType", "usedtype", false, true));

            return extCol;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        [Tag("ConditionQuery")]
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            var action = new frmQueryTermAction();
            var mode = new CarpaClientScheme.Input.InputMode();
              mode.DataMode = CarpaClientScheme.Input.InputDataMode.Default;
            // The dialog is set up with Goods as its input unit and Date as its label.
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Goods);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Date);
            action.PageParams["mode"] = mode;

            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // The result is copied into PageParams before the grid position is saved, so every
                // refresh below uses the new conditions.
                action.result.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int oldindex = MainForm.Grid.Pager.PageIndex;

                //检查批号得到商品数量
                var provider = new CarpaServer.Common.Proxy.FrmGetBatchPtypeServiceProxy();
                // The server check on the dialog result picks the path: when bRepeatPtype is
                // false, the product picker runs first; otherwise the grid refreshes straight
                // away.
                var retCheck = provider.CheckRepeatPtype(action.result);
                if (!retCheck.GetValue<bool>("bRepeatPtype"))
                {
                    var action2 = new FrmGetBatchPtypeAction();
                    // The picker is given this page's PageParams.
                    action2.PageParams = PageParams;
                    action2.ExecuteModal();

                    //设置商品成功
                    action2.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
                    {
                        action.PageParams = action2.PageParams;
                        // On the picker's Ok, the grid reloads the saved page and reselects the
                        // saved row, the same way the else branch does.
                        MainForm.Grid.Pager.RefreshPage(PageParams, oldindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                    };
                }
                else
                {
                    MainForm.Grid.Pager.RefreshPage(PageParams, oldindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                }

                // On both paths, the header label is refreshed from PageParams after the branch.
                this.MainAction.UpdateLable(this.PageParams);
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        [Tag("ShowBill")]
        internal void DoShowBill(object sender, System.EventArgs e)
        {
            // Nothing happens without a selected row. Otherwise the row's data is passed to
            // ShowBillHelper in ModifyBill state.
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.ModifyBill, null);
        }

        /// <summary>
        /// 绑定前
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            // The product label shows the cached pfullname for the ptypeid in PageParams, and an
            // empty or missing jobnumber is shown as 全部批号.
            MainForm.FindControl<TextLabel>("Ptype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname").ToString();
            MainForm.FindControl<TextLabel>("PH").Text = string.IsNullOrEmpty(PageParams.GetValue<string>("jobnumber")) ? "全部批号" : PageParams.GetValue<string>("jobnumber");
            // When the browse check on 403 passes, binding goes ahead unchanged; otherwise the
            // total and price columns are passed to ReplaceToHide first.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.BrowseLimit, 0))
            {
                return;
            }
            ReportCommon.ReplaceToHide(MainForm.Grid, new string[] { "total", "price" });
        }

        /// <summary>
        /// 权限控制
        /// </summary>
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            // Distributing, grouping and collapse are turned on, then distributing is turned back
            // off when the same 403 check used in DoBeforeBind fails.
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
            if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.BrowseLimit, 0))
            {
                MainForm.Grid.AllowDistributing = false;
            }
        }

        /// <summary>
        /// 双击
        /// </summary>
        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            // A double-click does exactly what the 查看单据 button does.
            DoShowBill(sender, e);
        }
        #endregion
        #region 初始化页面

        protected override void InitPage()
        {
            // 标题文字
            Form.Title = "商品批次跟踪";
            MainForm.PageTitle.Text = Form.Title;
            //基本信息项
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.Grid.ShowFooter = false;
            //头部信息
            var space = new HPanel();
            space.Width = 10;
            Form.Controls.Add(space);
            MainForm.ThirdLeft.Items.Add(space);

            var ptypeLable = new TextLabel();
            // DoBeforeBind finds this label and the next one by the names Ptype and PH, so those
            // names must match.
            ptypeLable.Name = "Ptype";
            ptypeLable.Label = "商    品：";
            ptypeLable.Width = 150;
            Form.Controls.Add(ptypeLable);
            MainForm.SecondLeft.Items.Add(ptypeLable);

            var phLable = new TextLabel();
            phLable.Name = "PH";
            phLable.Label = "批    号：";
            phLable.Width = 150;
            Form.Controls.Add(phLable);
            MainForm.SecondLeft.Items.Add(phLable);

             var btConditionQuery = new GraspControls.GraspButton();
            btConditionQuery.Text = "查询条件";
            btConditionQuery.Name = "ConditionQuery";
            btConditionQuery.Click += new System.EventHandler(this.DoConditionQuery);
            Form.Controls.Add(btConditionQuery);
            MainForm.BottomLeft.Items.Add(btConditionQuery);

            var btShowBill = new GraspControls.GraspButton();
            btShowBill.Text = "查看单据";
            btShowBill.Name = "ShowBill";
            btShowBill.Click += new System.EventHandler(this.DoShowBill);
            Form.Controls.Add(btShowBill);
            MainForm.BottomLeft.Items.Add(btShowBill);

            // The grid events are attached after the labels they update have been created.
            MainForm.Grid.BeforeDataBind += new System.EventHandler(this.DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            MainForm.Grid.RowDoubleClick += new System.EventHandler(this.DoRowDoubleClick);
        }

        #endregion
    }
}
