/*
 * One paged report page serves income and expense lines for department, employee, btype or
 * areatype, chosen by the dbname and type values. doFormLoading maps the incoming dbname to a base
 * type name and a grid configuration id. Export and print permissions, drill-down, row tooltips
 * and filtering all branch on the same dbname. A second pager, pgCustomer, is linked to the grid
 * through MultiHeadPagerEvent when the summary loads and when its page index changes.
 */
using CarpaClient.Plug;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using System;
using System.Windows;
namespace CarpaClient.Account
{
    public class EmployeeIncExpLineBaseAction : ReportBasePager<EmployeeIncExpLineBaseForm, EmployeeIncExpLineBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Picks the export permission from dbname and type. Any dbname outside the four cases
        /// falls through to true, so export is allowed.
        /// </summary>
        public override bool   ExportLimit()
        {
            string dbname = Form.dbname.Value.ToString();
            string type = Form.type.Value.ToString();
            switch (dbname)
            { 
                case  "department":
                    if (type == "income")
                        return Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_EXPORT;
                    else
                        return Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_EXPORT;
                case  "employee":
                    if (type == "income")
                        return Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_EXPORT;
                    else
                        return Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_EXPORT;
                // For btype, income and expense export both check the export permission.
                case  "btype":
                    if (type == "income")
                        return Limit.LIMIT_BTYPE_DWFYBB_EXPORT;
                    else
                        return Limit.LIMIT_BTYPE_DWFYBB_EXPORT;
                case  "areatype":
                    if (type == "income")
                        return Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT;
                    else
                        return Limit.LIMIT_AREA_EXPENSE_QUERY_EXPORT;

            }

            return  true;
        } 
        /// <summary>
        /// Mirrors ExportLimit using the print permissions. For btype and areatype, income and
        /// expense check the same flag, and an unmatched dbname allows printing.
        /// </summary>
        public override bool   PrintLimit () 
        {
            string dbname = Form.dbname.Value.ToString();
            string type = Form.type.Value.ToString();
            switch (dbname)
            {

                case "department":
                    if (type == "income")
                        return Limit.LIMIT_INCOME_DEPARTMENT_SEARCH_PRINT;
                    else
                        return Limit.LIMIT_DEPARTMENT_EXPENSE_QUERY_PRINT;

                case "employee":
                    if (type == "income")
                        return Limit.LIMIT_INCOME_EMPLOYEE_SEARCH_PRINT;
                    else
                        return Limit.LIMIT_EXPENSE_EMPLOYEE_SEARCH_PRINT;
                case "btype":
                    if (type == "income")
                        return Limit.LIMIT_BTYPE_DWFYBB_PRINT;
                    else
                        return Limit.LIMIT_BTYPE_DWFYBB_PRINT;
                case "areatype":
                    if (type == "income")
                        return Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT;
                    else
                        return Limit.LIMIT_AREA_EXPENSE_QUERY_PRINT;
            }

            return true;
        }
        /// <summary>
        /// Only btype and employee rows drill down, and both skip the date range. btype passes
        /// btypeid and etypeid to the detail page, while employee passes etypeid alone. department
        /// and areatype rows do nothing here.
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            string  dbname  =  Form.dbname.Value.ToString();
            switch  (dbname)
            { 
                 case "btype":
                     DetailTwoTraveler detailBtypeTwoTraveler = new DetailTwoTraveler("btypeid", "etypeid");
                     detailBtypeTwoTraveler.ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpDetailBaseAction)));
                     break;
                 case "employee":
                     DetailTraveler  detailTraveler  =  new DetailTraveler("etypeid");
                     detailTraveler.ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeIncExpDetailBaseAction)));
                     break;
            }
        }
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            MultiHeadPagerEvent  multiHeadPagerEvent  =  new MultiHeadPagerEvent();
            multiHeadPagerEvent.doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        /// <summary>
        /// Forwards the changed pager, the nPageCol key and the grid to MultiHeadPagerEvent. The
        /// sender must be a DataPager or the cast throws.
        /// </summary>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent  multiHeadPagerEvent  =  new MultiHeadPagerEvent();
            multiHeadPagerEvent.doPagerIndexChanged((DataPager)sender, "nPageCol", Form.grid);
        }
        public void doQueryCond(object sender, EventArgs e)
        {
            // A null dbname is treated like an empty one, and in both cases no filter is applied.
            string  dbname  =  (Form.dbname.Value == null  ?  ""  :  Form.dbname.Value.ToString());
            if  (dbname  ==  "")
            {
                return;
            }
            else
            {
                FilterTraveler  filterTraveler  =  new FilterTraveler(dbname);
                filterTraveler.Filter(Form.grid);
            }
        }
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            string dbname = Form.dbname.Value.ToString();
            // Tooltips are set only for the two dbnames that also support drill-down in
            // doShowDetail.
            if (dbname == "btype" || dbname == "employee")
            {
                SetTipLineTraveler setTipLineTraveler = new SetTipLineTraveler();
                setTipLineTraveler.Set(sender, e);
            }
        }
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // Returns at once for a hidden button, so no prompt appears.
            if (!((Button)sender).IsVisible) return;

            object sType = Form.type.Value ;

            // The label starts as the expense wording and switches to the income wording only when
            // type is income. It is put into the prompt together with atypeTitle, and the prompt
            // notes that the print covers at most 256 columns.
            string kmtypeStr = "费用支出";

            if (sType.ToString() == "income")
            {
                kmtypeStr = "收入";
            }

            string  akeyStr  =  Form.atypeTitle.Value.ToString();
            string  message  =  "您选择了打印所有" + akeyStr + "在所有" + kmtypeStr + "类科目中的分布情况,本打印最多提供打印256列\n\n如果数据量大，可能导致打印管理器无法响应\n\n是否继续？";
            // The button's own action is executed inside the OK callback, so cancelling the prompt
            // skips it. The sender must be a Button whose Action is an IAction.
            MessageBoxConfirm.ConfirmOk(message, new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate()
            {
                ((sender as Button).Action as IAction).Execute();
            }));
        }
        public void doFormLoading(object sender, EventArgs e)
        {
            string  dbname  =  "";
            int  configdbIndex  =  0;
            // Maps dbname to the etypeid column's TypeName and a base index: department is
            // dtype/1, btype is btype/2, areatype is areatype/3 and employee is etype/4. Any other
            // value leaves "" and 0, and the one etypeid column is reused for every type.
            switch  (PageParams.GetValue<string>("dbname"))
            {
                case "department":
                    dbname = "dtype";
                    configdbIndex = 1;
                    break;
                case "btype":
                    dbname = "btype";
                    configdbIndex = 2;
                    break;
                case "areatype":
                    dbname = "areatype";
                    configdbIndex = 3;
                    break;
                case "employee":
                    dbname = "etype";
                    configdbIndex = 4;
                    break;
            }
            // Income adds 10 and any other type adds 20. So employee income gets ConfigID 4+10=14,
            // department expense gets 1+20=21, and an unknown dbname gets 10 or 20.
            int  configIndex  =  PageParams.GetValue<string>("type", string.Empty)  ==  "income"  ?  10  :  20;
            ((XWBaseInfoColumn)Form.grid.Columns["etypeid"]).TypeName = dbname;
            // Only btype replaces the etypeid column's display captions; the other types keep the
            // captions the column already has.
            if (dbname == "btype")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["etypeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
            }
            Form.grid.ConfigID = configdbIndex + configIndex;
        }
        
        public EmployeeIncExpLineBaseAction(EmployeeIncExpLineBaseForm form)
            : base(form)
        {
        }
        public EmployeeIncExpLineBaseAction()
            : base()
        {
        }
        
        protected override  EmployeeIncExpLineBaseForm  CreateForm()
        {
            return  Galbenia.Windows.Gaml.GamlReader.LoadForm<EmployeeIncExpLineBaseForm>("Account/EmployeeIncExpLineBase.gaml");
        }
    }
}
