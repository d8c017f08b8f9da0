/*
 * Lets the user copy access rights onto one operator from another. Initialize reads the target
 * from the page parameter "UserLimitCopy", and InitForm then lists operators by sending that
 * target's etypeid in mode "D". Confirming, or double-clicking a suitable row, sends mode "C" with
 * the target as szEtypeid and the chosen row as szSouTypeid, then shows a message and ends the
 * form with DoOk.
 */
using System;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;

namespace CarpaClient.Base
{
    public class UserLimitCopyAction : PageAction<UserLimitCopyForm, UserLimitCopyServiceProxy>
    {
        private IHashObject userLimitCopyObj = new HashObject();

        public override void Initialize()
        {
            base.Initialize();

            // Replaces the empty field initializer; InitForm reads etypeid from this object, so
            // this assignment must come before it.
            userLimitCopyObj = base.Form.PageParams.GetValue<IHashObject>("UserLimitCopy");
            InitForm();
            base.Form.EmployeeGrid.AllowXiWa = false;
        }

        public UserLimitCopyAction(UserLimitCopyForm form)
            : base(form)
        {

        }
        public UserLimitCopyAction()
        {
        }

        protected override UserLimitCopyForm CreateForm()
        {
            return GamlReader.LoadForm<UserLimitCopyForm>("Base/UserLimitCopy.gaml");
        }

        private void InitForm()
        {
            IHashObject paras = new HashObject();
            paras["cMode"] = "D";
            paras["szEtypeid"] = userLimitCopyObj.GetValue<string>("etypeid");
            // No source operator is chosen yet when listing, so the source id is sent empty.
            paras["szSouTypeid"] = "";
            base.Service.GetEmployeeInfo(paras, new WebServiceSucceedEventHandler<IList>(
                    (dt) =>
                    {
                        base.Form.EmployeeGrid.DataSource = dt;
                    }
                ));
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // Stops here when no row is selected, because SelectedRowData is read below.
            UIUtils.CheckError(base.Form.EmployeeGrid.SelectedRowIndex<0, "请先选择一个操作员！");

            IHashObject paras = new HashObject();
            paras["cMode"] = "C";
            paras["szEtypeid"] = userLimitCopyObj.GetValue<string>("etypeid");
            paras["szSouTypeid"] = base.Form.EmployeeGrid.SelectedRowData["etypeid"];
            base.Service.CopyEmployeeLimit(paras, new WebServiceSucceedEventHandler(
                () => {
                    GraspMessageBox.Show("权限复制成功！");
                    base.Form.DoOk();
                }
                ));
        }

        internal void DoEmployeeGridBDClick(object sender, EventArgs e)
        {

            // Double-click copies only from rows whose esonnum is exactly "0"; the confirm button
            // has no such check.
            if (base.Form.EmployeeGrid.SelectedRowIndex < 0||base.Form.EmployeeGrid.SelectedRowData["esonnum"].ToString()!="0")
            {
                return;
            }
            DoConfirmClick(sender, e);
        }

    }
}
