/*
 * Drives a paged sales-distribution list page. Initialize builds a branch-type radio list and
 * branch selector through BCGroupControl, then presets them in one of two ways: from the page
 * parameters, or, when AppUtils.IsJmOperator is true, by locking them to the current ctypeid.
 * Picking a branch or changing OpTypeID reloads the OpID operation list from the service. doStat
 * validates the dates and branch, then resets the grid and pager and requests page 1.
 * DoSummaryLoaded sizes the pager from a grid summary value, and DoPageIndexChanged re-queries
 * with the new page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.SaleSystem;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;


namespace CarpaClient.SaleSystem
{
    public class USaleDistributeForListAction : PageAction<USaleDistributeForListForm, CarpaServer.SaleSystem.Proxy.USaleDistributeForListServiceProxy>
    {
        /// <summary>
        /// Selector created by _BCGroup under the name "Branch"; it can only be looked up after the
        /// BCGroupControl constructor has added it to the form.
        /// </summary>
        private XWSelectorEdit Branch;

        // 机构切换
        private BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
            // Snapshot of the form's current data; its ctypeid and cfullname become index 1's
            // locked default in the IsJmOperator branch.
            IHashObject userInfo = base.Form.SaveData().Clone();
            var ctypeid = userInfo.GetValue<string>("ctypeid");
            var cfullname = userInfo.GetValue<string>("cfullname");
            // 机构切换
            _BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
            // The constructor has already selected index 0, so this setter takes effect
            // immediately; the index 1 setting is stored and applied when the radio switches to 1.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);
            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = base.Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (rdo.SelectedIndex == 0)
                {
                }
                else
                {
                }
            });
            if (!AppUtils.IsJmOperator)
            {
                // A ctypeid beginning with "00004" starts on radio index 1; any other id keeps
                // index 0. The length check keeps Substring from throwing on ids shorter than five
                // characters.
                if ((((ctypeid.Length >= 5) && (ctypeid.Substring(0, 5).Equals("00004")))))
                {
                    _BCGroup.RdoControl_SetSelectIndex(1);
                }
                // Must follow the index change, because switching the index resets the selector to
                // that index's defaults and would wipe these page-parameter values.
                _BCGroup.TCControl_SetValueAndText(base.Form.PageParams.GetValue<string>(Branch.DataField), base.Form.PageParams.GetValue<string>(Branch.DisplayField));
            }
            else
            {
                // Index 1 is selected before its settings are made, so each setter below reapplies
                // at once and the selector ends disabled, showing cfullname with ctypeid as its
                // value.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
            }

            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        /// <summary>
        /// Only the bctypeid of the last row in "returndata" is kept; with an empty list the
        /// service is called with an empty branch id.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;

            IList list = objReturn.GetValue<IList>("returndata");
            string bctypeid = "";
            foreach (IHashObject hash in list)
            {
                bctypeid = hash.GetValue<string>("bctypeid");
            }

            // Runs asynchronously: OpID gets the returned list as its source and selects the first
            // row's opid, and keeps its old value when the list is empty.
            base.Service.GetOperationList(base.Form.OpTypeID.Value == null ? "" : base.Form.OpTypeID.Value.ToString(), bctypeid,
                 delegate(IList list1)
                 {
                     base.Form.OpID.DataSource = list1;
                     if (list1 != null && list1.Count >= 1)
                     {
                         base.Form.OpID.Value = ((HashObject)(list1[0])).GetValue<string>("opid");
                     }
                 }
                 );
        }

        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject rs = base.Form.SaveData();
            if (rs == null) return;

            // Same reload as doBranchSelectedPress, but the branch id comes from the ctypeid field
            // of the form data rather than from a selector result.
            base.Service.GetOperationList(base.Form.OpTypeID.Value == null ? "" : base.Form.OpTypeID.Value.ToString(), rs.GetValue<string>("ctypeid"),
                 delegate(IList list1)
                 {
                     base.Form.OpID.DataSource = list1;
                     if (list1 != null && list1.Count >= 1)
                     {
                         base.Form.OpID.Value = ((HashObject)(list1[0])).GetValue<string>("opid");
                     }
                 }
                 );
        }

        /// <summary>
        /// Does nothing without a selected row; otherwise the row's data is passed as "griddata" to
        /// a modal child page.
        /// </summary>
        internal void Showpicture(object sender, EventArgs e)
        {
            IHashObject griddata = base.Form.grid.SelectedRowData;
            if (griddata == null) return;
            foreach (Column i in base.Form.grid.Columns)
            {
                string fd = i.Caption;
            }

            USaleDistributepictureAction action = new USaleDistributepictureAction();

            action.PageParams["griddata"] = griddata;
            action.ExecuteModal();
        }

        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in order and only the first failure is reported: start date, end date,
            // date order, then a branch with non-empty text and value.
            if (base.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (base.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(base.Form.startdate.Value) > Convert.ToDateTime(base.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                // Grid and pager are reset before the refresh so results from an earlier query
                // cannot remain; the query always starts at one-based page 1.
                base.Form.GetControl<XWGrid>("grid").Clear();
                base.Form.dataPager.ResetPageIndex();
                IHashObject rs = base.Form.SaveData().Clone();
                rs["PageIndex"] = 1;
                base.Form.grid.Pager.Refresh(rs);
            }
        }

        internal void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The grid summary carries "_expandcolumncount", which is passed to the pager's Init;
            // paging stays disabled when there is only one page.
            int expandcolumncount = (sender as DataGrid).GetSummaryValue<int>("_expandcolumncount");

            DataPager pager = base.Form.dataPager;
            pager.Init(expandcolumncount);

            pager.IsEnabled = pager.PageCount > 1;
        }

        internal void DoPageIndexChanged(object sender, EventArgs e)
        {
            int pageIndex = (sender as DataPager).PageIndex;

            IHashObject parameter = base.Form.grid.Pager.QueryParams.Clone();

            // PageIndex is zero-based on the pager, but the server expects a one-based value. This
            // refresh sends a copy of the last query's parameters.
            parameter["PageIndex"] = pageIndex + 1;
            base.Form.grid.Pager.Refresh(parameter);
        }
        
        public USaleDistributeForListAction(USaleDistributeForListForm form) : base(form) { }
        public USaleDistributeForListAction() : base() { }

        protected override USaleDistributeForListForm CreateForm()
        {
            // Builds the form from its gaml layout; the controls used above (grid, dataPager,
            // startdate, BranchGroup) are accessed through the returned form.
            return GamlReader.LoadForm<USaleDistributeForListForm>("SaleSystem/USaleDistributeForList.gaml");
        }
    }
}
