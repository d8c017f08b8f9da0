/*
 * Runs the employee profit report page, filtered by a branch or business unit chosen through a
 * BCGroupControl. Initialize builds that group and sets its defaults according to
 * AppUtils.IsJmOperator. It also hooks the Branch selector so that picking exactly one entry
 * reloads the grid with _stat false. ShowData validates the dates and the branch, then asks the
 * service whether the branch is configured before reloading with _stat true. SelectSubject opens a
 * modal subject setup, and Detail opens a per-employee detail page as an MDI window.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    public class EmployeeProfitReportAction : PageAction<EmployeeProfitReportForm, EmployeeProfitReportServiceProxy>
    {
        //分支机构
        XWSelectorEdit Branch;
        //机构+往来单位组合
        BCGroupControl _BCGroup;
        #region 初始化窗口
        public override void Initialize()
        {
            base.Initialize();
            //配置分支机构与往来单位选择控件
            IHashObject Para = this.Form.SaveData().Clone();                 //时间条件向服务器传值
            string jmctypeid = Para.GetValue<string>("ctypeid");//当前机构
            string jmcfullname = Para.GetValue<string>("cfullname");    //当前名称
            #region//分支机构选择
            this._BCGroup = new BCGroupControl(this.Form, this.Form.BranchGroup, "BranchType", "Branch");

            string Selector = this.Form.Employee.Name;
            // The Employee selector's name is passed for both the business unit and the branch
            // choice, tying the employee control to either of them.
            this._BCGroup.TCControl_SetClearControls(CTypeControlEnum.往来单位, Selector);   //往来单位学生联动
            this._BCGroup.TCControl_SetClearControls(CTypeControlEnum.机构, Selector);       //机构学生联动
            this._BCGroup.TCControl_SetIsSelectLeaf(CTypeControlEnum.机构, true);
            Branch = this.Form.FindControl<XWSelectorEdit>("Branch");
            // Non-JM operators start on the fixed value 00001 and get an extra where clause on the
            // Branch selector. JM operators get the radio choice disabled and the branch control
            // locked to the form's own ctypeid and cfullname.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                this._BCGroup.RdoControl_SetIsEnabled(false);
                this._BCGroup.RdoControl_SetSelectIndex(CTypeControlEnum.机构);
                this._BCGroup.TCControl_SetIsEnabled(CTypeControlEnum.机构, false);
                this._BCGroup.TCControl_SetDefaultValue(CTypeControlEnum.机构, jmctypeid);
                this._BCGroup.TCControl_SetDefaultText(CTypeControlEnum.机构, jmcfullname);
            }
            #endregion
            #region//分支机构联动查询
            SelectorUtils.SetSelectorReturnEvent(Branch, delegate(object sender,
                                                                     EventArgs e,
                                                                     IHashObject selecteddata)
            {
                // Only a selection that returns exactly one row triggers a reload; zero or several
                // rows leave the grid as it is.
                switch ((int)selecteddata["returndatacount"])
                {
                    case 0://无返回
                        break;


                    case 1://返回1行
                        // 回传数据搜索条件
                        IHashObject PARA = this.Form.SaveData().Clone();
                        // A selection reload sends _stat false, while ShowData sends true, so the
                        // server receives a flag that tells the two requests apart.
                        PARA["_stat"] = false;

                        //清空数据
                        this.Form.GetControl<DataGrid>("grid").Clear();
                        this.Form.grid.ClearSummaries();

                        //执行查询
                        this.Form.GetControl<DataGrid>("grid").Pager.Refresh(PARA);

                        break;
                    default://返回多行
                        break;

                }//end switch
            }
            );
            #endregion
        }
        #endregion
        #region 事件

        internal void ShowData(object sender, EventArgs e)
        {
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return ;
            }
            // A missing Branch.Value shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请选择分支机构后再进行统计！");
                Branch.Focus();
                return;
            }

            // CheckConfig answers through a callback, so the reload happens only after the service
            // confirms the branch is configured. Otherwise the user is asked to configure subjects
            // for the branch shown in Branch.Text.
            Service.CheckConfig(Branch.Value.ToString(), delegate(bool IsConfig)
            {
                if (IsConfig)
                {
                    IHashObject QueryPara = this.Form.SaveData().Clone();
                    QueryPara["_stat"] = true;
                    this.Form.GetControl<DataGrid>("grid").Clear();
                    this.Form.grid.ClearSummaries();
                    this.Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);
                }
                else
                {
                    MessageBox.Show("请对" + this.Branch.Text + "进行科目配置！");
                }

            });
        }


        internal void SelectSubject(object sender, EventArgs e)
        {
            if (this.Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请选择分支机构后再进行科目配置！");
                Branch.Focus();
                return;
            }
            // The Ok handler below captures QueryPara, so its reload uses the form values from
            // when the button was clicked, with _stat forced to false.
            IHashObject QueryPara = this.Form.SaveData().Clone();
            // The selected branch id and name reach the subject dialog as the SendCtypeId and
            // SendCtypeName page parameters.
            PageAction OH = new SelectSubjectAction();
            OH.PageParams["SendCtypeId"] = QueryPara["ctypeid"];
            OH.PageParams["SendCtypeName"] = QueryPara["cfullname"];
            OH.ExecuteModal();
            OH.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                QueryPara["_stat"] = false;
                this.Form.GetControl<DataGrid>("grid").Clear();
                this.Form.grid.ClearSummaries();
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);
            };
        }

        //店员明细
        internal void Detail(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0) //如果无记录返回
                return;
            //获取选中行相关数据
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction OH = new EmployeeProfitReportForDetailAction();
            // A copy of the pager's parameters, so "etypeid" and the dates go only to the detail
            // page and the main grid's later pages keep its own query.
            IHashObject QueryPara = this.Form.grid.Pager.QueryParams.Clone();
            // The detail page gets the selected row's etypeid and both dates as strings. The dates
            // come from the controls as they are now, not from the last query, so dates edited but
            // never searched are the ones sent.
            QueryPara["etypeid"] = row["etypeid"];
            QueryPara["startdate"] = this.Form.startdate.Value.ToString();
            QueryPara["enddate"] = this.Form.enddate.Value.ToString();
            OH.PageParams = QueryPara;
            OH.ExecuteMDI();
        }

        #endregion

        #region 构造方法
        public EmployeeProfitReportAction(EmployeeProfitReportForm form)
            : base(form)
        {
        }

        public EmployeeProfitReportAction() :
            base()
        {
        }
        #endregion

        #region 初始化窗口
        protected override EmployeeProfitReportForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeProfitReportForm>("Account/EmployeeProfitReport.gaml");
        }
        #endregion
    }
}
