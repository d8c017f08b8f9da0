/*
 * Drives the payment-account settings form: Initialize sets which controls are visible or enabled
 * from product version, edit permission, operatetype, the default flag and POS start-up, and the
 * handlers below react to user edits. The fields stypeid, sfullname, clearflag and haspos are
 * shared across the branch-change and default-change handlers. They let a rejected change be
 * rolled back and keep server-side POS links from being cleared twice. doOk validates, gathers the
 * form data plus the POS id list and key type, and passes it to the service's Save.
 */
using CarpaClient;
using CarpaClient.Service;
namespace SelneFen.Service {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Common.Internal;
    using CarpaServer.Service.Proxy;
    using Galbenia.Windows.Controls;
    using System.Windows.Browser;

    /// <summary>
    /// 支付宝设置
    /// </summary>
    public class ApliyPayConfigAction : PageAction<ApliyPayConfigForm, ApliyPayConfigServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            // The branch picker is shown only when produceName is "A8"; doFormLoaded applies the
            // same test to the isA8 element.
            base.Form.Subsite.IsVisible = AppUtilsClient.produceName == "A8";
            // Ctrl+S goes through DoCtrlS, so the shortcut obeys the same enabled state as the OK
            // button.
            CarpaBrowser.RegisterHotKeyMethod(base.Form, Shortcut.CtrlS, new HotKeyMethod(this.DoCtrlS));
            if (AppUtilsClient.IsA8Version()) {
                // Snapshot of the starting branch value and text, which doStypeChange restores
                // when the user declines a change.
                stypeid = base.Form.Subsite.Value.ToString();
                sfullname = base.Form.Subsite.Text.ToString();
                clearflag = 0;
                // haspos becomes true only when the server context holds a non-empty POS list;
                // without that entry it stays false.
                if (base.ServerContext["AlipayPOSDataSource"] != null) {
                    var posInfoList =  (IList)base.ServerContext["AlipayPOSDataSource"];
                    haspos = posInfoList.Count > 0;
                }

            }

            // With operatetype "1" the key button starts disabled; doIDChange enables it once both
            // PID and AppID are filled in.
            if (base.Form.operatetype.Value.ToString() == "1") {
                base.Form.BuildKeyButton.IsEnabled = false;
            }

            // Without LIMIT_ALIPAYSET_EDIT and with operatetype "2", every input, the POS grid and
            // OK are disabled, so Ctrl+S does nothing either.
            if ((!CarpaClient.Limit.LIMIT_ALIPAYSET_EDIT) && (base.Form.operatetype.Value.ToString() == "2")) {//没有修改权限
                base.Form.AlipayCode.IsEnabled = false;
                base.Form.AlipayName.IsEnabled = false;
                base.Form.Subsite.IsEnabled = false;
                base.Form.PID.IsEnabled = false;
                base.Form.IfDefaultAlipay.IsEnabled = false;
                base.Form.AppID.IsEnabled = false;
                base.Form.PublicKey.IsEnabled = false;
                base.Form.PrivateKey.IsEnabled = false;
                base.Form.Atype.IsEnabled = false;
                base.Form.comment.IsEnabled = false;
                base.Form.aligrid.IsEnabled = false;
                base.Form.btnOk.IsEnabled = false;
            }

            // This mirrors what doDefaultChange does on confirm: a default account has no branch
            // or POS selection.
            if (base.Form.IfDefaultAlipay.IsChecked == true) {
                base.Form.Subsite.IsEnabled = false;
                base.Form.aligrid.IsEnabled = false;
            }

            if (!UserConfig.IsPosStart) {
                base.Form.setAlipayPOSInfo.IsVisible = false;
            }
        }

        public void doFormLoaded(object sender, EventArgs e) {
            // Height 2 or 0 together with visibility collapses the isA8 element when the product
            // check fails.
            base.Form.isA8.Height = AppUtilsClient.produceName == "A8" ? 2 : 0;
            base.Form.isA8.IsVisible = AppUtilsClient.produceName == "A8";

            var type = base.Form.alipaysigntype.Value;

            // Maps the stored sign type to the radio buttons: "1" checks rad1024 and "2" checks
            // rad2048; any other value leaves both as they are.
            if (type.ToString() == "1") {
                base.Form.rad1024.IsChecked = true;
            }
            if (type.ToString() == "2") {
                base.Form.rad2048.IsChecked = true;
            }
        }

        /// <summary>
        /// Branch id list (comma-separated) and display text from before the current change, used
        /// to revert the picker.
        /// </summary>
        private string stypeid = string.Empty;
        private string sfullname = string.Empty;
        /// <summary>
        /// Becomes 1 once ClearPosConfigInfo has succeeded for this record, so later branch or
        /// default changes don't clear it on the server again.
        /// </summary>
        private int clearflag = 0;
        //主要用于记录原来是否有选择过POS
        private bool haspos = false;

        public ApliyPayConfigAction(ApliyPayConfigForm form)
            : base(form) {
        }

        public ApliyPayConfigAction() {
        }

        #region -- Create form --

        /// <summary>
        /// Builds the form from the ApliyPayConfig.gaml layout.
        /// </summary>
        protected override ApliyPayConfigForm CreateForm() {
                return Galbenia.Windows.Gaml.GamlReader.LoadForm<ApliyPayConfigForm>("Service/ApliyPayConfig.gaml");
            }

        #endregion

        private void DoCtrlS() {
            if (base.Form.btnOk.IsEnabled) {
                // The click is queued on the dispatcher rather than run inside the hot-key
                // callback.
                base.Form.Dispatcher.BeginInvoke(() => { base.Form.btnOk.DoClick(); });
            }
        }

        #region -- 保存 --

        internal void doOk(object sender, EventArgs e) {
            // Validation runs before the form data is collected for saving.
            doValidate();
            // The public key is read from the control, while the private key below comes from the
            // saved data under "privatekey".
            var data = base.Form.SaveData(false);
            var publisKey = base.Form.PublicKey.Value.ToString().Trim();
            if (string.IsNullOrWhiteSpace(publisKey)) {
                UIUtils.CheckAlert(true, "请先生成密钥再保存");
                return;
            }
            var privateKey = data.GetValue<string>("privatekey", "");
            if (string.IsNullOrWhiteSpace(privateKey)) {
                UIUtils.CheckAlert(true, "请输入正确的私钥");
                return;
            }
            var posinfo = base.Form.aligrid.SaveData(false);
            string posidlist = string.Empty;
            // Builds a comma list of POS ids, skipping rows with no posid. For example, rows with
            // posid 3, none and 7 give ",3,7", and the leading comma is then removed to give
            // "3,7".
            foreach (IHashObject item in posinfo) {
                if (item.GetValue<int>("posid", -1) == -1) {
                    continue;
                }
                posidlist = posidlist + ',' + item.GetValue<int>("posid", -1).ToString();
            }
            // When no row has a posid, the data keeps whatever posidlist value the form already
            // supplied.
            if (!string.IsNullOrEmpty(posidlist)) {
                posidlist = posidlist.Remove(0, 1);
                // Replaces any posidlist value the form already held.
                data.Remove("posidlist");
                data.Add("posidlist", posidlist);
            }
            //待提交的密钥类型
            var temptype = "1";
            // Defaults to "1" if neither radio is checked; if both were checked, "2" would win
            // because it is tested last.
            if (base.Form.rad1024.IsChecked) {
                temptype = "1";
            }
            if (base.Form.rad2048.IsChecked) {
                temptype = "2";
            }
            data["alipaysigntype"] = temptype;
            // The success message and closing of the form happen only in the Save callback.
            base.Service.Save(data, () => {
                MessageBox.Show("支付宝设置成功!");
                base.Form.Close();
            }
                      );

        }
        #endregion

        #region -- 生成密钥 --

        internal void DoBuildKey(object sender, EventArgs e) {

            string key = "";

            // Each radio has its own branch that calls the matching BuildKey method on the
            // service. The public key is shown from its return value, and the private key is
            // fetched from the service right after.
            if (base.Form.rad1024.IsChecked) {
                key = base.Service.BuildKey();
                // An empty returned key raises the failure message.
                UIUtils.CheckError(string.IsNullOrEmpty(key), "支付密钥生成失败！");
                base.Form.PublicKey.Text = key;
                base.Form.PublicKey.IsVisible = true;
                base.Form.PrivateKey.Text = base.Service.GetPrivateKey();
                base.Form.PrivateKey.IsVisible = true;
            }

            if (base.Form.rad2048.IsChecked) {
                key = base.Service.BuildKey2048();
                UIUtils.CheckError(string.IsNullOrEmpty(key), "支付密钥生成失败！");
                base.Form.PublicKey.Text = key;
                base.Form.PublicKey.IsVisible = true;
                base.Form.PrivateKey.Text = base.Service.GetPrivateKey();
                base.Form.PrivateKey.IsVisible = true;
            }
        }
        #endregion

        #region -- 授权 --

        internal void doGrant(object sender, EventArgs e) {
            // Builds an app-to-app authorization address from the app id and the URL-encoded
            // redirect address, then opens it in a new browser window.
            string appID = "YOUR_ALIPAY_APP_ID";
            string applyurl = "http://pay.example/default.aspx";
            string urlcode = HttpUtility.UrlEncode(applyurl);
            string authstr = string.Format("https://openauth.alipaydev.com/oauth2/appToAppAuth.htm?app_id={0}&redirect_uri={1}", appID, urlcode);
            HtmlWindow window = HtmlPage.Window;
            window.Navigate(new Uri(authstr), "_blank");
        }

        /// <summary>
        /// Runs before the branch picker changes, refreshing the snapshot used for rollback in
        /// doStypeChange.
        /// </summary>
        internal void beforeStypeChange(object sender, EventArgs e) {
            stypeid = base.Form.Subsite.Value.ToString();
            sfullname = base.Form.Subsite.Text.ToString();
        }

        internal void doStypeChange(object sender, EventArgs e) {
            string operatetype = base.Form.operatetype.Value.ToString();
            string aftervalue = base.Form.Subsite.Value.ToString();

            // Compares the old and new id sets regardless of order. For example, "1,2" to "2,1" is
            // unchanged, but "1,2" to "2" is changed.
            string[] beforestype = stypeid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] afterstype = aftervalue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            bool ifchanged = afterstype.Where(n => !beforestype.Contains(n)).ToList().Count > 0 || beforestype.Where(n => !afterstype.Contains(n)).ToList().Count > 0;

            // With operatetype "1", selected POS rows exist only in the grid. So on a real change,
            // or when the branch is emptied, confirming just clears the grid and declining
            // restores the old branch.
            if (operatetype == "1") {
                if ((ifchanged || afterstype.Count() == 0) &&
                    UserConfig.IsPosStart && base.Form.aligrid.SaveData().Count > 0) {

                    string msg = "更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？";

                    MessageBox.Confirm(msg, result => {
                        if (result) {
                            base.Form.aligrid.Clear();
                        } else {
                            base.Form.Subsite.Value = stypeid;
                            base.Form.Subsite.Text = sfullname;
                        }
                    });
                }
            } else {

                // For other operatetype values, if the record started with POS links (haspos) that
                // have not yet been cleared (clearflag 0), confirming clears them on the server
                // first. The grid and flags are reset only in the success callback.
                if (ifchanged && clearflag == 0 && haspos && UserConfig.IsPosStart) {

                    string msg = "更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？";

                    MessageBox.Confirm(msg, result => {
                        if (result) {
                            base.Service.ClearPosConfigInfo(base.Form.id.Value.ToString(), () => {
                                MessageBox.Show(string.Format("清除关联POS终端成功！"));
                                base.Form.aligrid.Clear();
                                clearflag = 1;
                                haspos = false;
                            });
                        } else {
                            base.Form.Subsite.Value = stypeid;
                            base.Form.Subsite.Text = sfullname;
                        }
                    });
                } else {
                    // When no server-side links exist, only POS rows added in the grid during this
                    // session are at stake, so confirming clears the grid locally.
                    if ((ifchanged || afterstype.Count() == 0) &&
                        (!haspos && UserConfig.IsPosStart) && base.Form.aligrid.SaveData().Count > 0) {

                        string msg = "更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？";

                        MessageBox.Confirm(msg, result => {
                            if (result) {
                                base.Form.aligrid.Clear();
                            } else {
                                base.Form.Subsite.Value = stypeid;
                                base.Form.Subsite.Text = sfullname;
                            }
                        });
                    }

                }
            }
        }

        /// <summary>
        /// Empty handlers, kept so the form's events have a target.
        /// </summary>
        internal void doAtypeChange(object sender, EventArgs e) {
        }

        internal void doNewRecord(object sender, EventArgs e) {
        }

        internal void doPOSChange(object sender, ColumnChangeEventArgs e) {

            // When branches are in use (SysData.IfSType), a branch must be chosen before picking a
            // POS.
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(base.Form.Subsite.Text), "请先选择分支机构再选择POS终端！");

            var curgrid = base.Form.aligrid.SelectedRowData;

            // A row missing either usercode or fullname is removed instead of kept half-filled.
            if (string.IsNullOrEmpty(curgrid.GetValue<string>("usercode")) || string.IsNullOrEmpty(curgrid.GetValue<string>("fullname"))) {
                base.Form.aligrid.DeleteRow(e.RowIndex);
                return;
            }

            if (curgrid.GetValue<int>("posid", -1) != -1) {
                // Asks the service whether this POS is already tied to a payment account. The row
                // is rejected with operatetype "1" if the answer has a non-empty fullname, or with
                // operatetype "2" if the linked id is not this record's id.
                var temppos = base.Service.CheckPosPayRelation(curgrid.GetValue<int>("posid", -1),1);
                if (temppos != null && temppos.Count > 0 
                    && (!string.IsNullOrEmpty(temppos.GetValue<string>("fullname", string.Empty)) && base.Form.operatetype.Value.ToString() == "1"
                    ||(temppos.GetValue<int>("id", -1) != Convert.ToInt32(base.Form.id.Value) && base.Form.operatetype.Value.ToString() == "2"))) {
                        base.Form.aligrid.DeleteRow(e.RowIndex);
                        MessageBox.Show(string.Format("该POS已经关联支付宝账户{0}，请删除关联再重试！", temppos.GetValue<string>("fullname", string.Empty)));
                }
            }
        }

        internal void doDefaultChange(object sender, EventArgs e) {

            if (base.Form.IfDefaultAlipay.IsChecked == true) {
                // Looks up the current default account. With operatetype "1" any existing default
                // conflicts; with "2" only one whose id differs from this record does.
                var defaultpay = base.Service.CheckDefaultPay(1);

                if ((defaultpay != null && defaultpay.Count > 0)
                    && (base.Form.operatetype.Value.ToString() == "1" || defaultpay.GetValue<int>("id", -1) != Convert.ToInt32(base.Form.id.Value) && base.Form.operatetype.Value.ToString() == "2")) {
                    // The checkbox is unchecked before the error message is raised.
                    base.Form.IfDefaultAlipay.IsChecked = false;
                    UIUtils.CheckError(true, "已经存在默认支付宝，不能再次设置为默认，请确认后再试！");
                }

                string msg = string.Empty;
                // The confirmation text depends on two flags, IsA8Version and IsPosStart, giving
                // four messages for the four combinations.
                if (AppUtilsClient.IsA8Version() && UserConfig.IsPosStart) {
                    msg = "如果勾选默认支付宝，则会自动清除已选择的关联POS终端与分支机构！且不可再选择，请确认是否继续？";
                }
                else if(AppUtilsClient.IsA8Version() && !UserConfig.IsPosStart){
                    msg = "如果勾选默认支付宝，则会自动清除已选择的分支机构，且会置灰不可再选择，请确认是否继续？";
                }
                else{
                    if(UserConfig.IsPosStart){
                        msg = "如果勾选默认支付宝，则会自动清除已选择的关联POS终端！且不可再选择POS终端，请确认是否继续？";
                    }
                    else{
                        msg = "勾选默认支付宝，请确认是否继续？";
                    }
                }

                MessageBox.Confirm(msg, result => {
                    if (result) {
                        // On confirm the branch is blanked and the POS rows are cleared. The
                        // server clear is used only when the record still holds links that have
                        // not been cleared yet. Both controls are then disabled.
                        base.Form.Subsite.Value = "";
                        base.Form.Subsite.Text = "";
                        var operatetype = base.Form.operatetype.Value.ToString();
                        if (operatetype == "1") {
                            base.Form.aligrid.Clear();
                        }
                        else {
                            if (clearflag == 0 && haspos) {
                                base.Service.ClearPosConfigInfo(base.Form.id.Value.ToString(), () => {
                                    base.Form.aligrid.Clear();
                                    clearflag = 1;
                                    haspos = false;
                                });
                            } else {
                                base.Form.aligrid.Clear();
                            }
                        }
                        base.Form.Subsite.IsEnabled = false;
                        base.Form.aligrid.IsEnabled = false;
                    }
                    else {
                        // On decline the checkbox is unchecked again and branch and grid selection
                        // are re-enabled.
                        base.Form.IfDefaultAlipay.IsChecked = false;
                        base.Form.Subsite.IsEnabled = true;
                        base.Form.aligrid.IsEnabled = true;
                    }
                });
            }
            else {
                // Unchecking the default always re-enables the branch picker and the POS grid.
                base.Form.Subsite.IsEnabled = true;
                base.Form.aligrid.IsEnabled = true;
            }
        }

        public void doValidate() {
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.AlipayCode.Value.ToString()), "编号不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.AlipayName.Value.ToString()), "全名不能为空！");
            // The branch is required only when branches are in use and the account is not marked
            // default.
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(base.Form.Subsite.Value.ToString()) && base.Form.IfDefaultAlipay.IsChecked == false, "分支机构不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.PID.Value.ToString()), "支付宝身份ID(PID)不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.AppID.Value.ToString()), "支付宝应用ID(AppID)不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.PublicKey.Value.ToString()), "支付宝公钥不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.PrivateKey.Value.ToString()), "支付宝密钥不能为空！");

            var posinfo = base.Form.aligrid.SaveData(false);

            // Duplicate check across grid rows. Only positive posids count; for example, two rows
            // with posid 5 give a count of 2 and an error naming that row's usercode.
            if (posinfo != null && posinfo.Count > 1) {
                var poslist = posinfo.Cast<IHashObject>().Select(item => new HashObject(new[] { "posid", "usercode" }, new object[] { item.GetValue<int>("posid", -1), item.GetValue<string>("usercode", string.Empty) })).Where(item => item.GetValue<int>("posid", -1) > 0).ToList();
                foreach (var pos in poslist) {
                    var count = posinfo.Cast<IHashObject>().Where(item => item.GetValue<int>("posid", -1) > 0 && item.GetValue<int>("posid", -1) == pos.GetValue<int>("posid", -1)).ToList().Count;
                    UIUtils.CheckError((count > 1), string.Format("多次关联POS终端{0}！", pos.GetValue<string>("usercode", string.Empty)));
                }
            }
            // allusercode and allfullname hold comma-separated lists of existing codes and names;
            // the current value must not match any entry exactly.
            var allcode = base.Form.allusercode.Value.ToString();
            if (!string.IsNullOrEmpty(allcode)) {
                var alluserlist = allcode.Split(',').ToList();
                if (alluserlist.Contains(base.Form.AlipayCode.Value.ToString())) {
                    UIUtils.CheckError(true, "编号不能重复！");
                }
            }
            var allfull = base.Form.allfullname.Value.ToString();
            if (!string.IsNullOrEmpty(allfull)) {
                var allfulllist = allfull.Split(',').ToList();
                if (allfulllist.Contains(base.Form.AlipayName.Value.ToString())) {
                    UIUtils.CheckError(true, "全名不能重复！");
                }
            }
        }
        #endregion

        #region -- PID AppID Change --
        internal void doIDChange(object sender, EventArgs e) {
            // The key button is enabled only while both PID and AppID are non-empty.
            if (!string.IsNullOrEmpty(base.Form.PID.Value.ToString()) && !string.IsNullOrEmpty(base.Form.AppID.Value.ToString())) {
                base.Form.BuildKeyButton.IsEnabled = true;
            }
            else
                base.Form.BuildKeyButton.IsEnabled = false;
        }
        #endregion

        #region -- Key Change --

        internal void doKeyChange(object sender, EventArgs e) {
            // When either key is emptied, the build button is shown and enabled again so a new
            // pair can be generated.
            if (string.IsNullOrEmpty(base.Form.PublicKey.Value.ToString()) || string.IsNullOrEmpty(base.Form.PrivateKey.Value.ToString())) {
                base.Form.BuildKeyButton.IsEnabled = true;
                base.Form.BuildKeyButton.IsVisible = true;
            }
        }

        #endregion

        #region -- 密钥类型切换 --

        internal void doRadChange(object sender, EventArgs e) {
            // Switching key size clears both keys, because the old pair no longer matches the
            // selected type. doOk then refuses to save until a key is generated again.
            base.Form.PublicKey.Text = "";
            base.Form.PrivateKey.Text = "";
            base.Form.BuildKeyButton.IsVisible = true;
        }

        #endregion
    }
}
