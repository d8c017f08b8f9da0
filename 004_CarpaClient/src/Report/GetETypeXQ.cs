/*
 * Shows one employee's collection totals per customer. The page reads etypeid and the date range
 * from parameters copied in by the caller, such as GetEType's detail action. InitPage hides the
 * left tree, adds a label named "Etype" and a ledger button. DoLoaded fills the label with the
 * employee's cached full name. The button or a row double-click passes a row check and a
 * permission check, then opens TfrmBookBasedetail. That page gets a parameter set built from this
 * page's employee and dates plus the selected row's customer.
 */
using System;
using System.Collections.Generic;
using GraspControls;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Input;
using System.Windows;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using System.Windows.Controls;

namespace CarpaClient.Report
{
    public class GetETypeXQ : ReportPage<GetETypeXQServiceProxy>
    {
        /// <summary>
        /// 获取限制码
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Returns the same fixed code as GetEType.
            int Limit = 276;
            return Limit;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // 是否显示树
            this.MainAction.isTree = false;
            // This page has no tree and always uses config ID 358.
            this.MainForm.Grid.ConfigID = 358;  //设置格网状态码

            // Two columns: the customer, then the collection total.
            IList<Column> lcr_cols = new List<Column>();
            //客户
            lcr_cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true));
            //回款
            lcr_cols.Add(HHColumn.TotalColumn("回款合计", "total", true, true));

            return lcr_cols;
        }
        #region 按钮事件

        /// <summary>
        /// 明细账本
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            // Returns unless the grid has a usable selected row.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
            {
                return;
            }
            // After the row is read, LimitUtils.Limit is called with code 314 and
            // OperatorLimit.None. A false result stops here.
            IHashObject SelectedRowData = this.MainForm.Grid.SelectedRowData; //获取当前记录

            //权限判断
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.None))
            {
                return;
            }

            // Most filters are blank strings, vchtype is 0 and atypeid is a fixed literal. Only
            // etypeid, the dates, period, operator and btypeid vary between calls.
            IHashObject lcr_ho = new HashObject();   //需要传入的参数
            lcr_ho["mode"] = "E";
            lcr_ho["typeMode"] = TypeMode.E;  //类型模式
            lcr_ho["atypeid"] = "9999999999";  //往来单位
            lcr_ho["vchtype"] = 0;    //单据类型
            lcr_ho["ptypeid"] = "";        //商品
            // The employee comes from this page's parameters, not from the row, so every row opens
            // the same employee's ledger.
            lcr_ho["etypeid"] = this.PageParams.GetValue<string>("etypeid");        //职员
            lcr_ho["ktypeid"] = "";        //仓库
            lcr_ho["sltypeid"] = "";       //往来项目
            lcr_ho["dtypeid"] = "";        //部门
            lcr_ho["ztypeid"] = "";       //会员
            lcr_ho["ktypeid2"] = "";       //对方仓库
            // The dates are read as strings from parameters inherited from the opening page.
            lcr_ho["begindate"] = this.PageParams.GetValue<string>("begindate");    //期初
            lcr_ho["enddate"] = this.PageParams.GetValue<string>("enddate");      //期末
            lcr_ho["period"] = SysData.Period;    //帐期
            lcr_ho["operator"] = UserInfo.UserID;  //操作员
            // The customer is the only value taken from the selected row.
            lcr_ho["btypeid"] = SelectedRowData.GetValue<string>("btypeid");  //往来单位
            var input_lable = new List<InputUnit>();
            input_lable.Add(InputUnit.BTYPE);
            // The label list holds only BTYPE, and dates use date-time input.
            lcr_ho["lable"] = input_lable;
            lcr_ho["datemode"] = InputDataMode.DateTime;  //输入日期
            var sp = new TfrmBookBasedetail();
            // The parameters are copied into the new page before ExecuteMDI opens it.
            lcr_ho.CopyTo(sp.PageParams);
            sp.ExecuteMDI();
        }

        #endregion

        /// <summary>
        /// 页面控件加载完成
        /// </summary>
        void DoLoaded(object sender, EventArgs e)
        {
            //设置经手人
            this.MainForm.FindControl<TextLabel>("Etype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", PageParams.GetValue<string>("etypeid"), "efullname").ToString();
            //设置表头焦点
            this.MainForm.Grid.AllowDistributing = true;
        }

        /// <summary>
        /// 双击行进入明细账本
        /// </summary>
        void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject SelectedRowData = this.MainForm.Grid.SelectedRowData; //获取当前记录
            // A double-click with no selected row returns here. Otherwise DoDetail repeats the row
            // check itself.
            if (SelectedRowData == null)
            {
                return;
            }
            DoDetail(sender, e);
        }

        /// <summary>
        /// 加载框架结构
        /// </summary>
        protected override void InitPage()
        {
            this.Form.Title = "经手人回款详情";   //重设窗口的名称
            this.MainForm.PageTitle.Text = this.Form.Title; //重设标题名称

            // The base-info tree and its spacer are hidden because this page lists customers for a
            // single employee.
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;  //左面板
            this.MainForm.BaseInfoTreeView.IsVisible = false;    //左面板

            // The label's Name "Etype" is the key DoLoaded uses to find it with FindControl.
            TextLabel fullname = new TextLabel() { Width = 150, Name = "Etype", Label = "内部职员：" };  //创建灰条目控件
            this.MainForm.Controls.Add(fullname);
            this.MainForm.ThirdLeft.Items.Add(fullname);

            GraspButton btnDetail = new GraspButton();   //创建按钮
            btnDetail.Text = "明细账本";  //设置按钮显示内容
            btnDetail.Name = "Detail"; //设置按钮名称
            btnDetail.Click += DoDetail;    //设置按钮事件
            this.MainForm.Controls.Add(btnDetail); //将按钮注册到控件集
            this.MainForm.BottomLeft.Items.Add(btnDetail);   //将按钮放到底部工具条上

            // DoLoaded runs only when the grid loads, so the label stays empty until then.
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded); //控件加载完成
            this.MainForm.Grid.RowDoubleClick += DoRowDoubleClick;   //双击行创行明细账本
        }
    }
}
