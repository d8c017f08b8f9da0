/*
 * Shows a flat product shelf-life report through GoodsBZQQueryServiceProxy, with stock quantity,
 * cost, shelf life, production date and expiry columns. InitPage builds a warehouse label, an
 * alert-mode label, a condition button and grid handlers. The condition dialog writes into
 * PageParams and reloads the current page while keeping the selected row, and ShowLable rewrites
 * both labels from PageParams. Before each bind, price and total are masked unless permission 403
 * grants view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Newtonsoft.Json;

namespace CarpaClient.Report
{
    public class GoodsBZQQuery : ReportPage<GoodsBZQQueryServiceProxy>
    {
        public override int Limit()
        {
            return 251;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // The report never uses tree browsing, which is why InitPage also hides the tree view
            // and its spacer.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 251;
            IList<Column> cs = new List<Column>();
            //基础
            cs.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid",
                              true, true, "*@#$%8", false));
            // The location column is added only when TraDevVersion is 4, so the column set differs
            // between versions.
            if (SysData.TraDevVersion == 4)
            {
                cs.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid",
                                    true, true, false, false, false));
            }
            cs.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid",
                                 true, true, "*@#$%8", false));
            cs.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            cs.Add(HHColumn.TotalColumn("成本单价", "price", true, true));
            cs.Add(HHColumn.TotalColumn("成本金额", "total", true, true));
            // The cast expects QtyColumn to return an XWNumberColumn, so that DisplayEmptyForZero
            // can be turned off for this column alone.
            XWNumberColumn usefuldaycolumn =
                (XWNumberColumn)HHColumn.QtyColumn("保质期", "usefullifeday", true, true);
            usefuldaycolumn.DisplayEmptyForZero = false;
            cs.Add(usefuldaycolumn);
            cs.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
            cs.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "todate", true, true));
           
           
            return cs;
        }
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The shared condition dialog holds its choices in its own PageParams, which are
            // copied onto this page's parameters when Ok fires.
            ReportPage.ChooseConditionAction chooseconditionAction =
                new ReportPage.ChooseConditionAction();


            chooseconditionAction.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    //设置主体参数
                    chooseconditionAction.PageParams.CopyTo(PageParams);
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int curPage = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, curPage,
                        delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                    // Labels are refreshed from the new parameters right after the reload is
                    // requested.
                    ShowLable();
                  
                };


            chooseconditionAction.ExecuteModal();
        }

        //明细账本
        internal void DoShowBill(object sender, EventArgs e)
        {
            // With no selected row this returns at once; otherwise the row data goes to
            // ShowBillHelper, which opens it in edit state.
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.edit, null);
        }

        public void ShowLable()
        {
            // An empty ktypeid shows the all-warehouses caption; any other id is resolved to its
            // kfullname through the base-info cache.
            string ktypeid = PageParams["ktypeid"].ToString();
            MainForm.FindControl<TextLabel>("Ktype").Text = ktypeid == "" ? "全部仓库" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid,
                                                   "kfullname").ToString();

            // sort "0" treats sDay as days ahead, "1" as months ahead, and "2" shows DayDate as
            // the cut-off date. For example, sort "1" with sDay "2" produces "提前 2 月报警". Any other
            // value leaves the Days label as it was.
            switch (PageParams.GetValue<string>("sort"))
            {
                case "0":
                    MainForm.FindControl<TextLabel>("Days").Text = "提前 " + PageParams.GetValue<string>("sDay") + " 天报警";
                    break;
                case "1":
                    MainForm.FindControl<TextLabel>("Days").Text = "提前 " + PageParams.GetValue<string>("sDay") + " 月报警";
                    break;
                case "2":
                    MainForm.FindControl<TextLabel>("Days").Text = PageParams.GetValue<string>("DayDate") + " 前到期报警";
                    break;

            }
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Users with view permission 403 see real values; all others have the price and total
            // columns masked before every bind.
            if (LimitUtils.Limit(403, OperatorLimit.view, 0))
            {
                return;
            }
            else
            {
                //单价金额保密
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total" });
            }
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Labels are filled on load so they reflect the opening parameters before any
            // condition change.
            MainForm.Grid.AllowDistributing = true;
            ShowLable();
        }

        protected override void InitPage()
        {
            Form.Title = "商品保质期查询";
            MainForm.PageTitle.Text = Form.Title;
            // The base-info tree and its spacer are hidden because this report is always a flat
            // list.
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            // ShowLable finds this label and Days below by name, so these names must stay as they
            // are.
            TextLabel Ktype = new TextLabel();
            Ktype.Name = "Ktype";
            Ktype.Label = "仓    库：";
            Ktype.Width = 150d;
            MainForm.Controls.Add(Ktype);
            MainForm.ThirdLeft.Items.Add(Ktype);

            //填充一个panel
            HPanel spancetriangle1 = new HPanel();
            // A 10-unit panel spaces the two labels in the third row.
            spancetriangle1.Width = 10d;
            MainForm.Controls.Add(spancetriangle1);
            MainForm.ThirdLeft.Items.Add(spancetriangle1);

            TextLabel Days = new TextLabel();
            Days.Name = "Days";
            Days.Label = "报警方式：";
            Days.Width = 150d;
            MainForm.Controls.Add(Days);
            MainForm.ThirdLeft.Items.Add(Days);
           
            #region 按钮

            // The condition query is the only button this page adds.
            GraspControls.GraspButton ConditionQuery = new GraspControls.GraspButton();
            ConditionQuery.Text = "查询条件";
            ConditionQuery.Name = "ConditionQuery";
            ConditionQuery.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);
            #endregion

            //挂载事件
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
        }
    }
}
