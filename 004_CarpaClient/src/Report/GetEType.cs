/*
 * Builds a report of per-handler sales, collections, period amounts and balances that runs in one
 * of two modes read from the "treeOrList" page parameter. IsList drives every mode-dependent
 * choice: the tree flag, the grid config ID, the title, the board visibility and whether the
 * query, list and detail buttons exist. In tree mode those buttons and the row double-click open
 * further pages. The list button opens a new GetEType in list mode, and detail opens GetETypeXQ.
 * Each copies this page's parameters first, then overrides the employee ids and cmode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GraspControls;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Input;
using Galbenia.Windows.Common;
using CarpaClientScheme;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using System.ComponentModel;

namespace CarpaClient.Report
{
    public class GetEType : ReportPage<GetETypeServiceProxy>
    {
        #region 属性

        public bool IsList
        {
            get
            {
                // A missing parameter defaults to Tree, so only an explicit List value switches
                // the page into list mode.
                return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List;
            }
        }

        #endregion 属性

        /// <summary>
        /// 获取限制码
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Returns a fixed code, the same one GetETypeXQ returns.
            int Limit = 276;
            return Limit;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // 是否显示树
            this.MainAction.isTree = !IsList;
            // Each mode gets its own grid config ID: 357 for list, 270 for tree.
            this.MainForm.Grid.ConfigID = IsList ? 357 : 270;  //设置格网状态码

            // Column order: handler, department, the sale group, the return group, the return
            // rate, the period group, the balance group, then the two prepayment balances.
            IList<Column> lcr_cols = new List<Column>();
            // 经手人
            lcr_cols.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true));
            // 部门
            lcr_cols.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true));

            //销售，下面包含应收合计，代付运费
            var Sale = new Column() { Caption = "销售", DataField = "sale" };
            // 应收合计
            Sale.Children.Add(HHColumn.TotalColumn("应收合计", "saletotal", true, true));
            // 代付运费
            Sale.Children.Add(HHColumn.TotalColumn("代付运费", "dftotal", true, true));
            lcr_cols.Add(Sale);

            //回款，下面包含现金，银行，合计
            var Ret = new Column() { Caption = "回款", DataField = "return" };
            // 现金
            Ret.Children.Add(HHColumn.TotalColumn("现金", "cashtotal", true, true));
            // 银行
            Ret.Children.Add(HHColumn.TotalColumn("银行", "banktotal", true, true));
            // 合计
            Ret.Children.Add(HHColumn.TotalColumn("合计", "total", true, true));
            // The return group's "total" child feeds the rate column added next as
            // total/saletotal*100. For example, 800 collected against a 1000 receivable total
            // shows 80.
            lcr_cols.Add(Ret);

            // 回款率
            lcr_cols.Add(HHColumn.ExpressionNumberColumn("回款率%", "returnrate", "total/saletotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));

            //本期发生，下面包含应收，应付
            var Pro = new Column() { Caption = "本期发生", DataField = "this" };
            // 应收
            Pro.Children.Add(HHColumn.TotalColumn("应收", "ar_total", true, true));
            // 应付
            Pro.Children.Add(HHColumn.TotalColumn("应付", "ap_total", true, true));
            lcr_cols.Add(Pro);

            //当前余额，下面包含应收，应付
            var Tmp = new Column() { Caption = "当前余额", DataField = "now" };
            // 应收
            Tmp.Children.Add(HHColumn.TotalColumn("应收", "arbalance", true, true));
            // 应付
            Tmp.Children.Add(HHColumn.TotalColumn("应付", "apbalance", true, true));
            lcr_cols.Add(Tmp);

            // 预收余额
            lcr_cols.Add(HHColumn.TotalColumn("预收余额", "yarbalance", true, true));
            // 预付余额
            lcr_cols.Add(HHColumn.TotalColumn("预付余额", "yapbalance", true, true));

            return lcr_cols;
        }
        #region 按钮事件

        /// <summary>
        /// 条件查询
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            // The query dialog gets a date-time input mode, one ETYPE unit, and BTYPE and ETYPE
            // labels, all passed through its "mode" parameter.
            var pageAction = new InputBasePageAction();
            var lcr_fm = new InputMode();
            lcr_fm.DataMode = InputDataMode.DateTime;
            lcr_fm.Units.Add(InputUnit.ETYPE);
            lcr_fm.Lable.Add(InputUnit.BTYPE);
            lcr_fm.Lable.Add(InputUnit.ETYPE);
            pageAction.PageParams["mode"] = lcr_fm;
            //带返回值 点确定后紧接着执行
            pageAction.Form.Ok += (sender1, e1) =>
                {
                    // The dialog's result overwrites matching keys in this page's parameters, so
                    // the following refresh uses the new conditions.
                    var resultData = pageAction.result;  //获取返回值
                    resultData.CopyTo(PageParams);  //返回值赋值给页面参数
                    ReportCommon.RefreshTree(this.MainForm); //刷新树
                    // The row and page are captured before the refresh rebinds the grid, so the
                    // same page can be reloaded and the old row reselected.
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;  //获取当前选择行索引
                    int pageIndex = this.MainForm.Grid.Pager.PageIndex;  //获取当前页数
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);  //设置选择行.放到最后，保证SelectOldIndex方法里面代码比RefreshTree里面绑定方法后出发
                    });
                    // The scheme labels are updated from the same result that was copied into the
                    // parameters.
                    MainAction.UpdateLable(resultData); //刷新方案条件
                };

            pageAction.ExecuteModal();   //模态打开条件查询窗口
        }

        /// <summary>
        /// 查看列表
        /// </summary>
        void DoShowList(object sender, EventArgs e)
        {
            // Returns unless the grid has a usable selected row.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData; //获取当前记录
            //点击列表按钮弹出单一链表还是全部职员气泡确定按钮
            var action = new GetListStyleAction();
            // The dialog shows the selected handler's full name, looked up from the base-info
            // cache by the row's etypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data.GetValue<string>("etypeid"), "efullname"); //获取名称
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                // Index 0 means all employees and index 1 means only the selected row's employee,
                // as used in the assignments below.
                int num = action.Form.ListStyle.SelectedIndex;
                //只能对一类职员进行列表
                if ((data.GetValue<int>("sonnum") <= 0) && (num == 1))
                {
                    // Option 1 needs a parent row (sonnum above zero). Otherwise the dialog closes
                    // and UIUtils.CheckError is given true with the message.
                    action.Form.Close(); // 关闭窗口
                    UIUtils.CheckError(true, string.Format("只能对一类职员进行列表!"));
                }

                var newGetEType = new GetEType();
                // The new page starts from a copy of this page's parameters, so dates and
                // conditions carry over before the overrides below.
                this.PageParams.CopyTo(newGetEType.PageParams);
                newGetEType.PageParams["cmode"] = "ELIST"; //设置报表模式
                newGetEType.PageParams["treeOrList"] = TreeOrList.List; //设置列表
                // With option 0 both typeid and etypeid get the literal "00000" and the name
                // becomes "全部职员". With option 1 both get the row's etypeid.
                newGetEType.PageParams["typeid"] = (num == 0) ? "00000" : data.GetValue<string>("etypeid");
                newGetEType.PageParams["etypeid"] = (num == 0) ? "00000" : data.GetValue<string>("etypeid");
                // 全部职员或按单个账户
                newGetEType.PageParams["efullname"] = (num == 0) ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data.GetValue<string>("etypeid"), "efullname");
                // Because treeOrList is List, the new page's IsList is true, so it shows no tree
                // buttons and uses config 357.
                newGetEType.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 进入经手人详情
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
            {
                return;
            }
            var GetETypeXQ = new GetETypeXQ();
            // The detail page inherits this page's parameters, including the date range it reads
            // later.
            this.PageParams.CopyTo(GetETypeXQ.PageParams);
            // 当前行的职员id
            GetETypeXQ.PageParams["etypeid"] = this.MainForm.Grid.SelectedRowData.GetValue<string>("etypeid");
            // typeid and etypeid are both set to the row's employee, matching the grid's
            // ParentIdParam and TypeIdField names set in InitPage.
            GetETypeXQ.PageParams["typeid"] = this.MainForm.Grid.SelectedRowData.GetValue<string>("etypeid");
            GetETypeXQ.PageParams["cmode"] = "E"; //设置报表模式
            GetETypeXQ.ExecuteMDI();
        }

        #endregion 按钮事件

        /// <summary>
        /// 加载树之前
        /// </summary>
        void DoBeforeBind(object sender, EventArgs e)
        {
            // Board visibility is reapplied before every bind, so it follows the current mode
            // after each refresh.
            IsShowTree();
        }

        /// <summary>
        /// Grid控件加载完成
        /// </summary>
        void DoLoaded(object sender, EventArgs e)
        {
            // Distributing is enabled only in list mode.
            if (IsList)
            {
                this.MainForm.Grid.AllowDistributing = true;
            }
        }

        /// <summary>
        /// 双击行进入明细账本
        /// </summary>
        void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject SelectedRowData = this.MainForm.Grid.SelectedRowData; //获取当前记录
            // Nothing happens with no selected row or when cmode is "1".
            if (SelectedRowData == null || PageParams.GetValue<string>("cmode") == "1")
            {
                return;
            }
            // Only rows with no children (sonnum 0) open detail. Double-clicking a parent row does
            // nothing here.
            if (SelectedRowData.GetValue<int>("sonnum") == 0)
            {
                DoDetail(sender, e);
            }
        }

        /// <summary>
        /// 列表和详情树的切换
        /// </summary>
        public override void IsShowTree()
        {
            // Passes !IsList, so tree mode gets true and list mode gets false.
            ReportCommon.IsShowBoard(this.MainForm, !IsList);
        }

        /// <summary>
        /// 加载框架结构
        /// </summary>
        protected override void InitPage()
        {
            // The title depends on the mode and is then copied into the page heading.
            this.Form.Title = IsList ? "经手人回款统计列表" : "经手人回款统计";   //重设窗口的名称
            this.MainForm.PageTitle.Text = this.Form.Title; //重设标题名称

            // The buttons, tree binding and link controls are set up only in tree mode. List pages
            // opened from DoShowList get none of them.
            if (!IsList)
            {
                GraspButton btnCQuery = new GraspButton();   //创建按钮
                btnCQuery.Text = "查询条件";  //设置按钮显示内容
                btnCQuery.Name = "ConditionQuery"; //设置按钮名称
                btnCQuery.Click += DoConditionQuery;    //设置按钮事件
                this.MainForm.Controls.Add(btnCQuery); //将按钮注册到控件集
                this.MainForm.BottomLeft.Items.Add(btnCQuery);   //将按钮放到底部工具条上

                GraspButton btnList = new GraspButton();   //创建按钮
                btnList.Text = "列表";  //设置按钮显示内容
                btnList.Name = "ShowList"; //设置按钮名称
                btnList.Click += DoShowList;    //设置按钮事件
                this.MainForm.Controls.Add(btnList); //将按钮注册到控件集
                this.MainForm.BottomLeft.Items.Add(btnList);   //将按钮放到底部工具条上

                GraspButton btnDetail = new GraspButton();   //创建按钮
                btnDetail.Text = "回款详情";  //设置按钮显示内容
                btnDetail.Name = "Detail"; //设置按钮名称
                btnDetail.Click += DoDetail;    //设置按钮事件
                this.MainForm.Controls.Add(btnDetail); //将按钮注册到控件集
                this.MainForm.BottomLeft.Items.Add(btnDetail);   //将按钮放到底部工具条上

                // The tree is keyed by etypeid, and the grid uses the typeid parameter for the
                // parent node and the etypeid field for each row's node.
                this.MainForm.BaseInfoTreeView.TypeName = "etypeid"; //确定职员树
                this.MainForm.Grid.ParentIdParam = "typeid"; //设置父节点
                this.MainForm.Grid.TypeIdField = "etypeid"; //设置实体节点
                // 设定链接控制按钮操作
                ReportCommon.ForBack(this.MainForm);     // 设定链接控制按钮操作参数
            }

            // These grid events are attached in both modes. DoRowDoubleClick is still attached in
            // list mode, even though the detail button is not.
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;  //连接数绑定之前
            this.MainForm.Grid.Loaded += this.DoLoaded; //控件加载完成
            this.MainForm.Grid.RowDoubleClick += DoRowDoubleClick;   //双击行创行明细账本
        }
    }
}
