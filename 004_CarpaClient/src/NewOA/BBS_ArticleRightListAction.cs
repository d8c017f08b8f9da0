/*
 * Shows a paged list of rights for an article and saves changes to it. The list can be narrowed
 * either to an employee (doSearchEm) or to a department (doSearchDe). Each filter clears the
 * other's keys, so only one is active at a time. doSelectOK sends the whole grid together with the
 * page parameters to the service's ArticlePower call. After a successful save, the list reloads
 * once the message is dismissed.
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
    /// BBS_ArticleRightList繼承的Action
    /// </summary>
    public class BBS_ArticleRightListAction : PageAction<BBS_ArticleRightListForm, BBS_ArticleRightListServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        
        public void doSearchEm(object sender, System.EventArgs e) {
            var action = ObjectFactory.Create<FilterRangeAction>(typeof(FilterRangeAction));
            action.ExecuteModal();
            // The handler is attached to the dialog's Ok event, and the list is refreshed only
            // when the user confirms.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2) {
                IHashObject returnData = action.ReturnRowData;
                // The pager's current query is cloned so that other filter values are kept and the
                // live parameters are not changed before Refresh. userid and username replace any
                // department filter, and deptypeid is blanked.
                IHashObject pdata = base.Form.grid.Pager.QueryParams.Clone();
                ((IDictionary<string, object>)(pdata))["userid"] = ((IDictionary<string, object>)(returnData))["userid"];
                ((IDictionary<string, object>)(pdata))["username"] = ((IDictionary<string, object>)(returnData))["username"];
                ((IDictionary<string, object>)(pdata))["deptypeid"] = "";
                base.Form.grid.Pager.Refresh(pdata);
            };
        }
        
        public void doSearchDe(object sender, System.EventArgs e) {
            // This starts from the page parameters, not the pager's current query. Keys added only
            // to the pager query are not carried into this search.
            IHashObject pdata = base.Form.PageParams.Clone();
            var action = ObjectFactory.Create<BBS_SelectDepartmentAction>(typeof(BBS_SelectDepartmentAction));
            ((IDictionary<string, object>)(action.PageParams))["C"] = ((IDictionary<string, object>)(pdata))["c"];
            ((IDictionary<string, object>)(action.PageParams))["S"] = ((IDictionary<string, object>)(pdata))["s"];
            ((IDictionary<string, object>)(action.PageParams))["ColTypeID"] = ((IDictionary<string, object>)(pdata))["typeid"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2) {
                IHashObject returnData = action.ReturnRowData;
                ((IDictionary<string, object>)(pdata))["userid"] = "";
                ((IDictionary<string, object>)(pdata))["username"] = "";
                ((IDictionary<string, object>)(pdata))["deptypeid"] = ((IDictionary<string, object>)(returnData))["deptypeid"];
                base.Form.grid.Pager.Refresh(pdata);
            };
        }
        
        public void doSelectOK(object sender, System.EventArgs e) {
            IHashObject pdata = base.Form.PageParams.Clone();
            IList list = base.Form.grid.DataSource;
            // The whole data source is sent, not just the selected rows. The callback receives a
            // single success flag.
            base.Service.ArticlePower(list, pdata, delegate(bool result) {
                if (result) {
                    MessageBox.Show("当前权限设置保存成功", delegate() {
                        // The reload runs only after the success message is closed, so the grid
                        // then shows the saved state.
                        base.Form.grid.Pager.Refresh();
                    });
                }
                else {
                    MessageBox.Show("当前权限设置保存失败");
                }
            });
        }
        
        public BBS_ArticleRightListAction(BBS_ArticleRightListForm form) 
                : base(form) {
        }
        
        public BBS_ArticleRightListAction() {
        }
        
        protected override BBS_ArticleRightListForm CreateForm() {
            return GamlReader.LoadForm<BBS_ArticleRightListForm>("NewOA/BBS_ArticleRightList.gaml");
        }
    }
}
