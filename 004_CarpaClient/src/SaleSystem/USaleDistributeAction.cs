/*
 * Drives a sales-distribution report page: it sets up the branch picker, keeps the operation
 * drop-down in step with the chosen branch and operation type, and runs paged queries into the
 * grid. Initialize wires the branch selector's callbacks to doBranchSelectedPress. doStat
 * validates dates and branch and starts a query at page 1. DoSummaryLoaded sizes the pager from
 * the grid summary, and DoPageIndexChanged re-queries with the last query's parameters. The Show*
 * handlers open follow-up pages, passing form data or the selected row as page parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Common;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;
using ReportSelector = CarpaClient.Selector.ReportSelector;
namespace CarpaClient.SaleSystem
{
    public class USaleDistributeAction : PageAction<USaleDistributeForm, USaleDistributeServiceProxy>
    {
        /// <summary>
        /// Branch selector looked up in Initialize; its selection feeds the operation list and
        /// doStat refuses to query while it is empty.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // ctypeid and cfullname from this cloned form data are used only as defaults in the
            // else branch below.
            IHashObject root = base.Form.SaveData().Clone();
            string ctypeid = root.GetValue<string>("ctypeid");
            string cfullname = root.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
            // Both selectors in the group, index 0 and 1, allow multiple selection.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);
            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
            if (!AppUtils.IsJmOperator)//非加盟商，默认内部机构
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            }
            else//加盟商
            {
                // The radio is locked on index 1 and selector 1 is disabled with the form's own
                // ctypeid and cfullname as default, so the branch cannot be changed here.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
            }
            (Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
        }
        /// <summary>
        /// Called when the branch selector returns by Enter or by selection; a null return means
        /// nothing was picked and the operation list is left as it was.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;
            IList returndata = objReturn.GetValue<IList>("returndata");
            string ctypeid = "";
            // ctypeid ends up holding the bctypeid of the last returned row; an empty returndata
            // list leaves it as "".
            foreach (IHashObject curRow in returndata)
            {
                ctypeid = curRow.GetValue<string>("bctypeid");
            }
            // A null operation type is sent as "". The callback replaces the operation drop-down's
            // items with the server's list.
            this.Service.GetOperationList((Form.OpTypeID.Value) == null ? "" : (Form.OpTypeID.Value).ToString(), ctypeid, list1 =>
            {
                Form.OpID.DataSource = list1;
                // Preselects the first operation's opid; a null or empty list leaves OpID.Value
                // unchanged.
                if (list1 != null) { if (list1.Count >= 1) { Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid"); } }
            });
        }
        /// <summary>
        /// Same refresh as doBranchSelectedPress, but the ctypeid comes from the current form data
        /// rather than from a selector return.
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject paras = base.Form.SaveData();
            if (paras == null) return;
            this.Service.GetOperationList((Form.OpTypeID.Value) == null ? "" : (Form.OpTypeID.Value).ToString(), paras.GetValue<string>("ctypeid"), list1 =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null) { if (list1.Count >= 1) { Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid"); } }
            });
        }
        internal void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The grid summary carries "_expandcolumncount", which initialises the pager; paging
            // is enabled only when that gives more than one page.
            int expandcount = (sender as DataGrid).GetSummaryValue<int>("_expandcolumncount");
            DataPager pager = base.Form.dataPager;
            pager.Init(expandcount);
            pager.IsEnabled = pager.PageCount > 1;
        }
        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in order (start date, end date, date order, branch) and stop at the first
            // failure, so only one message is shown.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A branch text with no value is treated as no branch selected.
            if (Branch.Text == "" || Branch.Value == null || (Branch.Value).ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                // Focus moves to the branch selector so the user can pick one right away.
                Branch.Focus();
                return;
            }
            //清空，重新取数
            base.Form.GetControl<XWGrid>("grid").Clear();
            // Clearing the grid and resetting the pager first keeps old rows and the old page
            // position out of the new result.
            base.Form.dataPager.ResetPageIndex();
            IHashObject root = base.Form.SaveData().Clone();
            // A new query always asks the server for page 1.
            root["PageIndex"] = 1;
            base.Form.grid.Pager.Refresh(root);
        }

        internal void DoPageIndexChanged(object sender, EventArgs e)
        {
            int currpage = (sender as DataPager).PageIndex;
            // Uses a copy of the last query's parameters, not the current form data, so changing
            // the filters without pressing query does not affect paging.
            IHashObject root = base.Form.grid.Pager.QueryParams.Clone();
            // The pager's PageIndex is offset by one from the PageIndex sent to the server, for
            // example pager index 2 requests page 3.
            root["PageIndex"] = currpage + 1;
            base.Form.grid.Pager.Refresh(root);
        }

        internal void ShowList(object sender, EventArgs e)
        {
            // ShowList and ShowDetail open an MDI page seeded with a clone of the current filter
            // values.
            PageAction action = new USaleDistributeForListAction();
            IHashObject para = base.Form.SaveData().Clone();
            action.PageParams = para;
            action.ExecuteMDI();
        }
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction action = new USaleDistributeForDetailAction();
            IHashObject para = base.Form.SaveData().Clone();
            action.PageParams = para;
            action.ExecuteMDI();
        }
        internal void Showpicture(object sender, EventArgs e)
        {
            IHashObject result = base.Form.grid.SelectedRowData;
            // Needs a selected grid row; the row is passed as "griddata" to a modal page.
            if (result == null) return;
            PageAction action = new USaleDistributepictureAction();
            action.PageParams["griddata"] = result;
            action.ExecuteModal();
             
        }
        public USaleDistributeAction(USaleDistributeForm form)
            : base(form)
        {
        }

        public USaleDistributeAction() : base() { }
        protected override USaleDistributeForm CreateForm()
        {
            // The form layout comes from this GAML file.
            return GamlReader.LoadForm<USaleDistributeForm>("SaleSystem/USaleDistribute.gaml");
        }
    }
}
