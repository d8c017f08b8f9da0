/*
 * Adds or edits one voucher-word record through the service proxy, and the page parameter "edit"
 * decides which path doOk takes. After the form loads, a copy of its data source is kept in
 * oldData, and Ctrl+S is routed to the OK button. doLoad makes the name field read-only and
 * disables OK, depending on a permission flag and the vgid and isuse page parameters.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base {
    public class VoucherManageEditAction : PageAction<VoucherManageEditForm, VoucherManageEditServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            base.Form.Loaded += new EventHandler(
                delegate(object sender, EventArgs e) {
                    // The copy is taken once, after the form's data has been loaded, so it
                    // reflects the data as first shown.
                    oldData = base.Form.DataSource.Clone();
                }
                );
            Galbenia.Windows.Common.CarpaBrowser.RegisterHotKeyMethod(base.Form, Galbenia.Windows.Controls.Shortcut.CtrlS, DoCtrlS);
        }

        void DoCtrlS() {
            // Ctrl+S does nothing while OK is disabled, for example after doLoad has locked the
            // form. The click is queued through the dispatcher rather than run inside the hotkey
            // handler.
            if (Form.btnOk.IsEnabled) {
                Form.Dispatcher.BeginInvoke(new Action(
                 delegate() {
                     Form.btnOk.DoClick();
                 }
                ));
            }
        }

        private IHashObject oldData;

        public void doOk(object sender, EventArgs e) {
            if (base.PageParams.GetValue<bool>("edit"))
                EditData();
            else
                AddData();
        }

        public void AddData() {
            Galbenia.Windows.Common.UIUtils.CheckError(Form.lbl_VoucherName.Text == "", "凭证字不能为空!");

            IHashObject data = Form.SaveData(false, true);
            if (data == null)
                return;

            Service.Save(data, delegate(int result) {
                // Result codes 0 and -1 map in order to the comma-separated messages. Afterwards
                // the name is cleared and refocused so the next entry can be typed straight away.
                new ShowAlertMessage(result, "0,-1", "添加成功,添加失败，已存在该凭证字").doShowMessage();
                Clear();
                Form.lbl_VoucherName.Focus();
            });

        }

        private void Clear() {
            Form.lbl_VoucherName.Text = "";
        }

        public void EditData() {
            Galbenia.Windows.Common.UIUtils.CheckError(Form.lbl_VoucherName.Text == "", "凭证字不能为空!");

            IHashObject data = Form.SaveData();
            if (data == null)
                return;

            Service.Edit(data, delegate(int result) {
                // In edit mode, codes 0 and -2 map to the success message and the duplicate-name
                // message. The form is passed to the message helper along with the other
                // arguments.
                new ShowAlertMessage(result, "0,-2", "修改成功,已存在同名凭证字").doShowMessageDelegateOkCancel(0, Form, true, true);
            }
            );

        }

        public void doLoad(object sender, EventArgs e) {
            IHashObject form = Form.PageParams;
            if (!Limit.LIMIT_VOUCHER_BASE_EDIT && form != null && form.Count > 0 && form.ContainsKey("vgid") && form["vgid"].ToString() != "" || form.ContainsKey("isuse") && form["isuse"].ToString() == "1" || form.GetValue<string>("vgid", "0") == "1") {
                Form.lbl_VoucherName.IsReadOnly = true;
                Form.btnOk.IsEnabled = false;
            }
        }

        #region 构造函数
        public VoucherManageEditAction(VoucherManageEditForm form)
            : base(form) {
        }
        public VoucherManageEditAction()
            : base() {
        }
        #endregion
        protected override VoucherManageEditForm CreateForm() {

            return GamlReader.LoadForm<VoucherManageEditForm>("Base/VoucherManageEdit.gaml");
        }
    }
}
