/*
 * Drives one paged grid that reports income or expense per department, employee, partner or area.
 * The dimension comes from the dbname value, and the type value picks income or expense. Export
 * and print rights are chosen from both values and allowed for an unknown dimension. doFormLoading
 * binds the id column to the chosen base type and gives the grid its own ConfigID. The query
 * dialog refreshes the grid through GridPagerRefresh, while the layer, summary and page handlers
 * keep mPageNo and the pgCustomer pager in step. A row drill-down opens
 * EmployeeIncExpLineBaseAction through a line traveler chosen per dimension.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using SelneFen.Account;

namespace CarpaClient.Account
{
    //收支盈余查询  部门  职员  往来单位 地区
    public class EmployeeIncExpListBaseAction : ReportBasePager<EmployeeIncExpListBaseForm,
        EmployeeIncExpListBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            // Here dbname and type are read from the form's fields, not from PageParams as in
            // doFormLoading.
            string dbName = Form.dbname.Value.ToString();
            string tnype = Form.type.Value.ToString();
            switch (dbName)
            {
                case "department":
                    // type is compared only with income; any other value picks the expense limit.
                    return ((tnype == "income") ? Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT :
                        Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT);
                case "employee":
                    return ((tnype == "income") ? Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT :
                        Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT);
                case "btype":
                    return ((tnype == "income") ? Limit.LIMIT_BTYPE_DWFYBB_EXPORT : Limit.LIMIT_BTYPE_DWFYBB_EXPORT);
                case "areatype":
                    return ((tnype == "income") ? Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT :
                        Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT);
                // An unknown dbname allows export.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Picks print rights from dbname and type using the same rules as ExportLimit.
        /// </summary>
        public override bool PrintLimit()
        {
            string dbName = Form.dbname.Value.ToString();
            string tnype = Form.type.Value.ToString();
            switch (dbName)
            {
                case "department":
                    return ((tnype == "income") ? Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT :
                        Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT);
                case "employee":
                    return ((tnype == "income") ? Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_PRINT :
                        Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_PRINT);
                case "btype":
                    return ((tnype == "income") ? Limit.LIMIT_BTYPE_DWFYBB_PRINT : Limit.LIMIT_BTYPE_DWFYBB_PRINT);
                case "areatype":
                    return ((tnype == "income") ? Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT :
                        Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT);
                default:
                    return true;
            }
        }

        public void doExplain(object sender, EventArgs e)
        {
            //说明
            string dbName = Form.dbname.Value.ToString();
            // Dimensions other than department and area show no note.
            if (dbName == "department")
            {
                MessageBox.Show("\t说明\t\n\n 1. 其他部门是对所有未设部门的职员的统计。\n 2. 线性表的筛选对其他部门无效。");
            }
            else if (dbName == "areatype")
            {
                MessageBox.Show("\t\t说明\t\n\n 1. 其他地区是对所有未设地区的往来单位的统计。\n 2. 线性表的筛选对其他地区无效。");
            }
        }

        public void doShowLine(object sender, EventArgs e)
        {
            //查看线性表
            IHashObject row = Form.grid.SelectedRowData;
            string dbName = Form.dbname.Value.ToString();
            // Nothing happens without a selected row.
            if (row == null) return;
            int flag = 0;
            string typeName = "";
            switch (dbName)
            {
                case "department":
                    typeName = "部门";
                    if (row == null)
                    {
                        flag = 1;
                    }
                    // A department row whose etypeid is 99999 is refused with a message naming the
                    // other-department entry, and no line view opens.
                    if ((flag == 0) && (row["etypeid"].ToString() == "99999"))
                    {
                        flag = 1;
                        MessageBox.Show("请不要把焦点置于其他" + typeName + "上查看线性表！");
                        return;
                    }
                    break;
                // Employee and partner rows are not checked for 99999.
                case "employee":
                    typeName = "部门";
                    break;
                case "btype":
                    typeName = "单位";
                    break;
                case "areatype":
                    typeName = "地区";
                    if (row == null)
                    {
                        flag = 1;
                    }
                    // The area case refuses etypeid 99999 in the same way, naming the other-area
                    // entry.
                    if ((flag == 0) && (row["etypeid"].ToString() == "99999"))
                    {
                        flag = 1;
                        MessageBox.Show("请不要把焦点置于其他" + typeName + "上查看线性表！");
                        return;
                    }
                    break;
            }
            if (flag == 1) return;
            //传入进来的 收入或费用或者部门
            switch (dbName)
            {
                case "department":
                    // Department, partner and area use LineTwoTraveler with the row's dimension
                    // id, etypeid and 00000, while employees use LineTraveler with etypeid and
                    // 00001.
                    new LineTwoTraveler("department", "dtypeid", "etypeid", "00000").ShowLine(Form.grid,
                        ObjectFactory.Create<PageAction>(typeof (EmployeeIncExpLineBaseAction)));
                    break;
                case "employee":
                    new LineTraveler("employee", "etypeid", "00001").ShowLine(Form.grid,
                        ObjectFactory.Create<PageAction>(typeof (EmployeeIncExpLineBaseAction)));
                    break;
                case "btype":
                    new LineTwoTraveler("btype", "btypeid", "etypeid", "00000").ShowLine(Form.grid,
                        ObjectFactory.Create<PageAction>(typeof (EmployeeIncExpLineBaseAction)));
                    break;
                case "areatype":
                    new LineTwoTraveler("areatype", "artypeid", "etypeid", "00000").ShowLine(Form.grid,
                        ObjectFactory.Create<PageAction>(typeof (EmployeeIncExpLineBaseAction)));
                    break;
            }
        }

        /// <summary>
        /// The sender is cast to XWGrid and passed with the pgCustomer pager to
        /// MultiHeadPagerEvent, so this handler must be raised by an XWGrid.
        /// </summary>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            //汇总
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid) sender, Form.pgCustomer);
        }

        /// <summary>
        /// Passes the pager, the nPageCol key and the grid to MultiHeadPagerEvent;
        /// doGridPagerRefresh starts nPageCol at 1.
        /// </summary>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            //常用分页列表翻页
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager) sender, "nPageCol", Form.grid);
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // A hidden button skips the prompt and does not run its action.
            if (!button.IsVisible)
                return;
            string dbName, queryConditions, message;
            //查询条件
            dbName = (Form.type.Value.ToString() == "income") ? "收入" : "费用支出";
            // atypeTitle's value names what is being printed in the warning, which also states the
            // 256-column print limit.
            queryConditions = Form.atypeTitle.Value.ToString();
            //提示信息
            message = "您选择了打印所有" + queryConditions + "在所有" + dbName + "类科目中的分布情况,本打印最多提供打印256列\n\n如果数据量大，可能导致打印管理器无法响应\n\n是否继续？";
            // The button's own action runs only after the user confirms.
            MessageBoxConfirm.ConfirmOk(message, delegate { ((sender as Button).Action as IAction).Execute(); });
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            string inputType = "";
            int flag = 0;
            //收入or费用支出
            int chaxun = (PageParams.GetValue<string>("type", string.Empty) == "income") ? 1 : 2;
            //小表或大表查询标志
            string flag1 = PageParams.GetValue<string>("dbname");

            // flag selects the dimension (1 to 4) and is added to chaxun (1 = income, 2 = expense)
            // to give ConfigID. For example, department expense gives 1 + 2 = 3. The income of
            // partners, areas and employees takes 6 + flag (8 to 10), so no two reports share one
            // saved grid configuration. An unknown dbname leaves flag 0 and inputType empty.
            switch (flag1)
            {
                case "department":
                    // inputType is the base type bound to the etypeid column: dtype, btype,
                    // areatype or etype.
                    inputType = "dtype";
                    flag = 1;
                    break;
                case "btype":
                    inputType = "btype";
                    flag = 2;
                    break;
                case "areatype":
                    inputType = "areatype";
                    flag = 3;
                    break;
                case "employee":
                    inputType = "etype";
                    flag = 4;
                    break;
            }
            //设置对应列属性
            ((XWBaseInfoColumn)Form.grid.Columns["etypeid"]).TypeName = inputType;
            // Only partners get their own captions for the id column: settlement partner number
            // and name.
            if (inputType == "btype")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["etypeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
            }
            //设置Grid的ConfigId
            Form.grid.ConfigID = chaxun == 1 && flag > 1 ? 6 + flag : flag + chaxun;
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Fresh page params are built instead of reusing PageParams, passing notre 1 with this
            // page's type and dbname.
            PageAction action = ObjectFactory.Create<PageAction>(typeof (EmployeeIncExpQueryInputAction));

            IHashObject data = new HashObject();
            data["notre"] = 1;
            data["type"] = PageParams.GetValue<string>("type");
            data["dbname"] = PageParams.GetValue<string>("dbname");
            action.PageParams = data;

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // nPageCol is set to 1 on the saved values before GridPagerRefresh receives them,
                // with no extra params or callback.
                IHashObject hobj = action.Form.SaveData();
                // Substring(0, 10) keeps the first ten characters of each date string, so both
                // values need at least ten characters or Substring throws.
                Form.cxrq.Text = hobj["startdate"].ToString().Substring(0, 10) + "至" +
                                 hobj["enddate"].ToString().Substring(0, 10);

                //添加页深度
                hobj["nPageCol"] = 1;

                //刷新
                GridPagerRefresh.doGridPagerRefresh(hobj, null, null, Form.grid);
            };
        }

        public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Switching grid layers restarts paging: mPageNo goes back to 1 and the pgCustomer
            // index is reset, so neither keeps a page from the previous layer.
            Form.grid.Pager.QueryParams["mPageNo"] = 1; //分页索引复位
            Form.pgCustomer.ResetPageIndex(); //复位常用分页对话框的索引
        }

        public EmployeeIncExpListBaseAction(EmployeeIncExpListBaseForm form)
            : base(form)
        {
        }

        public EmployeeIncExpListBaseAction()
        {
        }

        protected override EmployeeIncExpListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeIncExpListBaseForm>("Account/EmployeeIncExpListBase.gaml");
        }
    }
}
