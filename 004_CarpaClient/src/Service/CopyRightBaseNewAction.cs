/*
 * Lets the user pick employees in the grid and, after a confirmation, rewrite their permissions:
 * save collects the selected rows' etypeid values into one semicolon-joined string and sends it to
 * the service together with the form's own etypeid value. showFilter opens a login-user filter on
 * the same grid, keyed by the page's optype parameter. The form itself is loaded from gaml markup
 * in CreateForm.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using System.Collections;

namespace CarpaClient.Service
{
    public class CopyRightBaseNewAction : PageAction<CopyRightBaseNewForm, CopyRightBaseNewServiceProxy>
    {
        #region override
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region component event
        #region save handler
        public void save(object sender, System.EventArgs e)
        {
            IList items = this.Form.grid.SelectedItems;
            // The empty-selection check runs before the confirm dialog, so the id join below is
            // only reached after the user has selected rows.
            UIUtils.CheckError(items.Count == 0, "您没有选择任何职员！");
            MessageBoxConfirm.ConfirmOk("此操作将改写选中职员的权限，是否确认？", () =>
            {
                // ids starts as null; C# string concatenation treats null as empty, so the first
                // += simply yields the first id.
                string ids = null;
                for (int i = 0; i < items.Count; i++)
                {
                    IHashObject dataRow = (IHashObject)items[i];
                    ids += dataRow["etypeid"].ToString();
                    ids += ";";
                }
                // Every id was followed by ';', so dropping the last character removes the
                // trailing separator, e.g. "12;15;" becomes "12;15".
                ids = ids.Substring(0, ids.Length - 1);
                IHashObject newrow = new HashObject();
                // One row carries both values to the server: etypeid from the form field and
                // idList holding the selected employees' ids.
                newrow["etypeid"] = Form.etypeid.Value;
                newrow["idList"] = ids;
                Service.Save(newrow, () =>
                {
                    new ShowAlertMessage(0, "0", "保存成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                });
            });
        }
        #endregion
        #region branch handler
        public void showFilter(object sender, System.EventArgs e)
        {
            // The optype page parameter is reduced to a code, "1" for "ERP操作员" and "2" for
            // anything else, and appended to the filter key, e.g. "loginuser,1".
            string optype = PageParams.GetValue<string>("optype") == "ERP操作员" ? "1" : "2";
            FilterTraveler f = new FilterTraveler("loginuser," + optype);
            f.FilterLoginuser(this.Form.grid);
        }
        #endregion
        #endregion
        #region .ctor
        public CopyRightBaseNewAction(CopyRightBaseNewForm form)
            : base(form)
        {
        }

        public CopyRightBaseNewAction()
            : base()
        {
        }
        #endregion
        #region Service
        #endregion
        #region Protected Interface
        protected override CopyRightBaseNewForm CreateForm()
        {
            return GamlReader.LoadForm<CopyRightBaseNewForm>("Service/CopyRightBaseNew.gaml");
        }
        #endregion
    }
}
