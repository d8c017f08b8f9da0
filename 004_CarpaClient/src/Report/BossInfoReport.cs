/*
 * Builds a one-table report of items and amounts, loaded through BossInfoReportServiceProxy by the
 * ReportPage base. InitPage adds a query-conditions button and a detail-ledger button and wires
 * the grid events. Before every data bind, CheckLimit masks the amounts of certain items when the
 * operator lacks read permission. Selecting a row enables the detail button only for rows flagged
 * hasdetail = 1. The detail action opens a BookBoss page using the begindate and enddate that the
 * query dialog copied into PageParams, plus the selected item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Report
{
    public class BossInfoReport : ReportPage<BossInfoReportServiceProxy>
    {
        public override string HelpFileName()
        {
            return "老板一张表";
        }
        /// <summary>
        /// Returns the fixed permission id 524; this class pairs it with LimitType, which returns
        /// OperatorLimit.Print.
        /// </summary>
        public override int Limit()
        {
            int limitid = 0;
            limitid = 524;
            return limitid;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.Print;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Paging shows all rows at once and the grid uses layout configuration 1183. There are
            // only two columns, item (text) and total (amount), which are the fields CheckLimit
            // and DoDetailClick read.
            MainForm.Grid.PagerShowAll = true;
            MainForm.Grid.ConfigID = 1183;
            return new List<Column>() { HHColumn.MemoColumn("项目", "item", true, true), HHColumn.TotalColumn("金额", "total", true, true) };
        }

        /// <summary>
        /// 初始化,布局、定制表格、增加按钮、绑定事件等操作
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Title = "老板一张表";
            MainForm.PageTitle.Text = "老板一张表";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Grid.SummaryText = "";
            MainForm.Screening.IsVisible = false;
            MainForm.Grid.AllowSort = false;
            MainForm.Grid.AllowFilter = false;
            //查询条件
            GraspButton btnqry = new GraspButton();
            btnqry.Text = "查询条件";
            btnqry.Name = "qryButton";
            btnqry.Click += qryButtonClick;
            MainForm.Controls.Add(btnqry);
            MainForm.BottomLeft.Items.Add(btnqry);
            //明细账本
            Button btnDetail = new Button();
            btnDetail.Text = "明细账本";
            btnDetail.Name = "Detail";
            btnDetail.Click += DoDetailClick;
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail);

            //表格绑定设置前
            MainForm.Grid.BeforeDataBind += this.DoBeforeBind;

            //加载时回调函数
            MainForm.Grid.Loaded += this.DoLoaded;

            //行选择改变时回调事件
            MainForm.Grid.SelectionChanged += DoSelectionChanged;

            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
        }

        public void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
        }


        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs on every bind, so masking is reapplied to each freshly loaded data source
            // before its values reach the grid.
            CheckLimit();
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // A missing hasdetail value defaults to 0, so the Detail button stays disabled unless
            // the selected row holds exactly 1.
            MainForm.FindControl<Button>("Detail").IsEnabled = MainForm.Grid.SelectedRowData.GetValue<int>("hasdetail",0) == 1;
        }

        private void CheckLimit()
        {
            // 权限处理
            //销售成本，销售毛利，进货总金额，当前库存余额，入库合计，出库合计 
            if (!LimitUtils.Limit(403, OperatorLimit.Read, 0))
            {
                IList list = new System.Collections.ArrayList()
                {
                 "销售成本","一.销售毛利","三.进货总金额","七.当前库存余额","入库合计","出库合计","余额"
                };
                ReplaceToMack(list);
            }
            //本期资金总额，本期现金合计，现金，本期银行存款合计，建设银行，支付宝钱包，微信钱包
            if (!LimitUtils.Limit(283, OperatorLimit.Read, 0))
            {
                IList list = new System.Collections.ArrayList()
                {
                 "六.本期资金总额","本期现金合计","现    金","本期银行存款合计","建设银行","支付宝钱包","微信钱包","工商银行"
                };
                ReplaceToMack(list);
            }
        }
        /// <summary>
        ///  隐藏关键字段
        /// </summary>
        /// <param name="list"></param>
        public void ReplaceToMack(IList list)
        {
            IList datasouce = MainForm.Grid.DataSource;
            // Each row's trimmed item text is looked up in the list, and on a match its total is
            // overwritten in place with the string "***". The rows in the data source are changed,
            // not just their display; for example, an item " 余额 " trims to 余额 and is masked when
            // that name is listed.
            foreach (IHashObject hash in datasouce)
            {
                string name = hash.GetValue<string>("item", "").Trim();
                if (list.Contains(name))
                {
                    hash["total"] = "***";
                }
            }
        }

        public void qryButtonClick(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            //客户单条件参数
            mode.DataMode = InputDataMode.Multiple;
            mode.Lable.Add(InputUnit.EndDate);
            action.PageParams["mode"] = mode;//客户单查询条件模式
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject param = action.result;
                param.CopyTo(this.PageParams);
                // Row index and page are captured before the refresh so the callback can reload
                // the same page, show the new conditions in the label, and reselect the same row
                // position.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int oldpage = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, oldpage, () =>
                {
                    //添加到lable标签
                    MainAction.UpdateLable(param);
                    //恢复游标
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        internal void DoDetailClick(object sender, EventArgs e)
        {
            // Permission 314 is checked before anything else, so a denied user gets no ledger even
            // with a row selected; a null selection also returns without opening anything.
            if (!LimitUtils.Limit(314, OperatorLimit.Read, 1))
            {
                return;
            }
            HashObject param = new HashObject();
            param["begindate"] = PageParams.GetValue<string>("begindate");
            param["enddate"] = PageParams.GetValue<string>("enddate");
            param["period"] = SysData.Period;
            param["operator"] = CarpaClient.UserInfo.UserID;
            IHashObject obj = MainForm.Grid.SelectedRowData;
            if (obj == null)
            {
                return;
            }
            string name = obj.GetValue<string>("item").Trim();
            // Strips any numbering prefix up to the first dot: 一.销售毛利 has its dot at index 1 and
            // becomes 销售毛利. A name with no dot gives IndexOf -1, so Substring(0) keeps the whole
            // name.
            param["item"] = name.Substring(name.IndexOf('.') + 1);
            param["atypeid"] = obj.GetValue<string>("atypeid");
            new BookBoss()
            {
                PageParams = param
            }.ExecuteMDI();
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // Applies the same hasdetail = 1 rule that enables the Detail button, then reuses the
            // button handler along with its permission check.
            if (MainForm.Grid.SelectedRowData.GetValue<int>("hasdetail", 0) != 1)
            {
                return;
            }
            DoDetailClick(sender, e);
        }
    }
}
