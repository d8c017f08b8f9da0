/*
 * Lists employees for a column page and offers actions on them. Users can email the selected
 * employees, filter by employee or department, change one employee's email, and open one
 * employee's rights list as an MDI page. A tooltip on each row points the user to double-click.
 * The two filters follow the same pattern: each clears the other's keys before reloading the
 * pager.
 */
namespace CarpaClient.NewOA {
    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Web;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Print;
    using CarpaClient.Plug;
    using CarpaServer.NewOA.Proxy;

    
    /// <summary>
    /// BBS_ColSinglePersonal繼承的Action
    /// </summary>
    public class BBS_ColSinglePersonalAction : PageAction<BBS_ColSinglePersonalForm, BBS_ColSinglePersonalServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        
        /// <summary>
        /// Builds one mailto link for every selected row and hands it to the browser.
        /// </summary>
        public void dobatchSendEmail(object sender, System.EventArgs e) {
            IList list = base.Form.grid.SelectedItems;
            // With nothing selected, CheckError reports the missing recipients.
            UIUtils.CheckError(list.Count < 1, "未选择收件人！");
            string emails = "";
            // Each address is followed by a semicolon, so the final list ends with one. A single
            // empty email aborts the whole send with a message, and no partial link is opened.
            foreach (IHashObject row in list) {
                if (((IDictionary<string, object>)(row))["email"].ToString().Equals("")) {
                    MessageBox.Show("存在空邮箱！");
                    return;
                }
                emails = emails + ((IDictionary<string, object>)(row))["email"].ToString() + ";";
            }
            // The mailto: scheme leaves composing to the user's own mail program.
            BrowserUtils.Navigate("mailto:" + emails);
        }
        
        public void doSearchEm(object sender, System.EventArgs e) {
            var action = ObjectFactory.Create<FilterRangeAction>(typeof(FilterRangeAction));
            action.ExecuteModal();
            // This runs only when the employee filter dialog is confirmed.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2) {
                IHashObject returnData = action.ReturnRowData;
                // The current pager query is cloned, so other filters survive. The chosen employee
                // replaces any department filter.
                IHashObject pdata = base.Form.grid.Pager.QueryParams.Clone();
                ((IDictionary<string, object>)(pdata))["userid"] = ((IDictionary<string, object>)(returnData))["userid"];
                ((IDictionary<string, object>)(pdata))["username"] = ((IDictionary<string, object>)(returnData))["username"];
                ((IDictionary<string, object>)(pdata))["deptypeid"] = "";
                base.Form.grid.Pager.Refresh(pdata);
            };
        }
        
        public void doSearchDe(object sender, System.EventArgs e) {
            // Department filtering starts from the page parameters rather than the pager query. c,
            // s and typeid are passed on as C, S and ColTypeID.
            IHashObject pdata = base.Form.PageParams.Clone();
            var action = ObjectFactory.Create<BBS_SelectDepartmentAction>(typeof(BBS_SelectDepartmentAction));
            ((IDictionary<string, object>)(action.PageParams))["C"] = ((IDictionary<string, object>)(pdata))["c"];
            ((IDictionary<string, object>)(action.PageParams))["S"] = ((IDictionary<string, object>)(pdata))["s"];
            ((IDictionary<string, object>)(action.PageParams))["ColTypeID"] = ((IDictionary<string, object>)(pdata))["typeid"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2) {
                // The employee filter is blanked and the picked department is applied.
                IHashObject returnData = action.ReturnRowData;
                ((IDictionary<string, object>)(pdata))["userid"] = "";
                ((IDictionary<string, object>)(pdata))["username"] = "";
                ((IDictionary<string, object>)(pdata))["deptypeid"] = ((IDictionary<string, object>)(returnData))["deptypeid"];
                base.Form.grid.Pager.Refresh(pdata);
            };
        }
        
        public void doEmail(object sender, System.EventArgs e) {
            IHashObject row = base.Form.grid.SelectedRowData;
            // Nothing happens when no row is selected. The row's typeid is passed to the email
            // editor as employeetypeid.
            if ((null != row)) {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColModifyEmailAction));
                ((IDictionary<string, object>)(action.PageParams))["employeetypeid"] = ((IDictionary<string, object>)(row))["typeid"];
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1) {
                    // Refresh is called with no arguments, so the current query is kept after the
                    // email changes.
                    base.Form.grid.Pager.Refresh();
                };
            }
        }
        
        /// <summary>
        /// Opens the selected employee's rights list in an MDI page rather than a modal. The page's
        /// c and s values, plus the row's typeid and fullname, are passed along. With no selected
        /// row, row is null, and indexing it throws. The catch block turns that, or any other
        /// exception, into the "no operator selected" message.
        /// </summary>
        public void doPower(object sender, System.EventArgs e) {
            try {
                IHashObject pdata = base.Form.PageParams.Clone();
                IHashObject row = base.Form.grid.SelectedRowData;
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ColSinglePersonalListAction));
                ((IDictionary<string, object>)(action.PageParams))["c"] = ((IDictionary<string, object>)(pdata))["c"];
                ((IDictionary<string, object>)(action.PageParams))["s"] = ((IDictionary<string, object>)(pdata))["s"];
                ((IDictionary<string, object>)(action.PageParams))["employeetypeid"] = ((IDictionary<string, object>)(row))["typeid"];
                ((IDictionary<string, object>)(action.PageParams))["employeename"] = ((IDictionary<string, object>)(row))["fullname"];
                action.ExecuteMDI();
            }
            catch (Exception) {
                MessageBox.Show("未选择操作员！");
            }
        }

        public void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            // The tooltip tells the user that double-clicking a row sets that person's rights.
            new SetTipCustomerTraveler("鼠标双击设置权限").SetTipCustomer(sender, e);
        }

        public BBS_ColSinglePersonalAction(BBS_ColSinglePersonalForm form) 
                : base(form) {
        }
        
        public BBS_ColSinglePersonalAction() {
        }
        
        /// <summary>
        /// The form is loaded from this layout file.
        /// </summary>
        protected override BBS_ColSinglePersonalForm CreateForm() {
            return GamlReader.LoadForm<BBS_ColSinglePersonalForm>("NewOA/BBS_ColSinglePersonal.gaml");
        }
    }
}
