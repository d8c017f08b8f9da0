using System;
using System.Collections;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 微信支付账号设置(新增 operatetype 1、修改 operatetype 2)：编号、全名、分支机构、商户号(PID)、
    /// 默认账号、结算账户和关联的POS终端，其规则与支付宝设置(ApliyPayConfigAction)相同；支付方式取自
    /// 表单的 PayConfigTag(POS终端选择器也按它查询)。
    /// </summary>
    public class WxpayConfigAction : PageAction<WxpayConfigForm, WxpayConfigServiceProxy>
    {
        /// <summary>
        /// The branch before the latest change, so a declined change can restore it.
        /// </summary>
        string stypeid = string.Empty;
        string sfullname = string.Empty;
        /// <summary>
        /// 1 once this record's saved POS links have been cleared on the server.
        /// </summary>
        int clearflag = 0;
        /// <summary>
        /// Whether saved POS links came with the record.
        /// </summary>
        bool haspos = false;

        public WxpayConfigAction(WxpayConfigForm form) : base(form) { }

        public WxpayConfigAction() { }

        protected override WxpayConfigForm CreateForm()
        {
            return GamlReader.LoadForm<WxpayConfigForm>("Service/WxpayConfig.gaml");
        }

        int PayType
        {
            get { return Convert.ToInt32(Form.PayConfigTag.Value); }
        }

        bool IsNew
        {
            get { return Form.operatetype.Value.ToString() == "1"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Subsite.IsVisible = AppUtilsClient.produceName == "A8";
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, new HotKeyMethod(DoCtrlS));
            if (AppUtilsClient.IsA8Version())
            {
                stypeid = Form.Subsite.Value.ToString();
                sfullname = Form.Subsite.Text.ToString();
                clearflag = 0;
                IList posInfoList = ServerContext["WxpayPOSDataSource"] as IList;
                if (posInfoList != null) haspos = posInfoList.Count > 0;
            }

            if (!Limit.LIMIT_WECHATPAYMENTSETUP_EDIT && !IsNew)
            {
                Form.WxpayCode.IsEnabled = false;
                Form.WxpayName.IsEnabled = false;
                Form.Subsite.IsEnabled = false;
                Form.PID.IsEnabled = false;
                Form.IfDefaultWxpay.IsEnabled = false;
                Form.Atype.IsEnabled = false;
                Form.comment.IsEnabled = false;
                Form.grid.IsEnabled = false;
                Form.btnOk.IsEnabled = false;
            }

            if (Form.IfDefaultWxpay.IsChecked == true)
            {
                Form.Subsite.IsEnabled = false;
                Form.grid.IsEnabled = false;
            }

            if (!UserConfig.IsPosStart)
            {
                Form.setWxpayPOSInfo.IsVisible = false;
            }
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            Form.isA8.Height = AppUtilsClient.produceName == "A8" ? 2 : 0;
            Form.isA8.IsVisible = AppUtilsClient.produceName == "A8";
        }

        void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                Form.Dispatcher.BeginInvoke(new Action(() => Form.btnOk.DoClick()));
            }
        }

        public void doOk(object sender, EventArgs e)
        {
            doValidate();
            IHashObject data = Form.SaveData(false);
            string posidlist = string.Empty;
            foreach (IHashObject item in Form.grid.SaveData(false))
            {
                if (item.GetValue<int>("posid", -1) == -1) continue;
                posidlist = posidlist + "," + item.GetValue<int>("posid", -1).ToString();
            }
            if (!string.IsNullOrEmpty(posidlist))
            {
                data.Remove("posidlist");
                data.Add("posidlist", posidlist.Remove(0, 1));
            }
            Service.Save(data, () =>
            {
                MessageBox.Show("微信支付设置成功!");
                Form.Close();
            });
        }

        public void beforeStypeChange(object sender, EventArgs e)
        {
            stypeid = Form.Subsite.Value.ToString();
            sfullname = Form.Subsite.Text.ToString();
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            string[] before = stypeid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] after = Form.Subsite.Value.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            bool changed = after.Any(n => !before.Contains(n)) || before.Any(n => !after.Contains(n));
            if (!UserConfig.IsPosStart) return;
            string msg = "更改分支机构后，会自动清除当前账号关联POS终端里的所有已选择的POS终端，请确认是否继续？";
            if (!IsNew && changed && clearflag == 0 && haspos)
            {
                MessageBox.Confirm(msg, result =>
                {
                    if (result)
                    {
                        Service.ClearPosConfigInfo(Form.id.Value.ToString(), () =>
                        {
                            MessageBox.Show("清除关联POS终端成功！");
                            Form.grid.Clear();
                            clearflag = 1;
                            haspos = false;
                        });
                    }
                    else
                    {
                        RestoreSubsite();
                    }
                });
            }
            else if ((changed || after.Length == 0) && (IsNew || !haspos) && Form.grid.SaveData().Count > 0)
            {
                MessageBox.Confirm(msg, result =>
                {
                    if (result) Form.grid.Clear();
                    else RestoreSubsite();
                });
            }
        }

        void RestoreSubsite()
        {
            Form.Subsite.Value = stypeid;
            Form.Subsite.Text = sfullname;
        }

        /// <summary>The account and a new row need nothing here (as on ApliyPayConfigAction and AllInPayAction).</summary>
        public void doAtypeChange(object sender, EventArgs e)
        {
        }

        public void doNewRecord(object sender, DataGridNewRecordEventArgs e)
        {
        }

        public void doPOSChange(object sender, ColumnChangeEventArgs e)
        {
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Form.Subsite.Text), "请先选择分支机构再选择POS终端！");
            IHashObject row = Form.grid.SelectedRowData;
            if (string.IsNullOrEmpty(row.GetValue<string>("usercode")) || string.IsNullOrEmpty(row.GetValue<string>("fullname")))
            {
                Form.grid.DeleteRow(e.RowIndex);
                return;
            }
            int posid = row.GetValue<int>("posid", -1);
            if (posid == -1) return;
            IHashObject linked = Service.CheckPosPayRelation(posid, PayType);
            if (linked != null && linked.Count > 0
                && (IsNew && !string.IsNullOrEmpty(linked.GetValue<string>("fullname", string.Empty))
                    || !IsNew && linked.GetValue<int>("id", -1) != Convert.ToInt32(Form.id.Value)))
            {
                Form.grid.DeleteRow(e.RowIndex);
                MessageBox.Show(string.Format("该POS已经关联微信账号{0}，请删除关联再重试！", linked.GetValue<string>("fullname", string.Empty)));
            }
        }

        public void doDefaultChange(object sender, EventArgs e)
        {
            if (Form.IfDefaultWxpay.IsChecked != true)
            {
                Form.Subsite.IsEnabled = true;
                Form.grid.IsEnabled = true;
                return;
            }
            IHashObject defaultpay = Service.CheckDefaultPay(PayType);
            if (defaultpay != null && defaultpay.Count > 0
                && (IsNew || defaultpay.GetValue<int>("id", -1) != Convert.ToInt32(Form.id.Value)))
            {
                Form.IfDefaultWxpay.IsChecked = false;
                UIUtils.CheckError(true, "已经存在默认微信账号，不能再次设置为默认，请确认后再试！");
            }
            string msg;
            if (AppUtilsClient.IsA8Version())
                msg = UserConfig.IsPosStart ? "如果勾选默认微信账号，则会自动清除已选择的关联POS终端与分支机构！且不可再选择，请确认是否继续？"
                                            : "如果勾选默认微信账号，则会自动清除已选择的分支机构，且会置灰不可再选择，请确认是否继续？";
            else
                msg = UserConfig.IsPosStart ? "如果勾选默认微信账号，则会自动清除已选择的关联POS终端！且不可再选择POS终端，请确认是否继续？"
                                            : "勾选默认微信账号，请确认是否继续？";
            MessageBox.Confirm(msg, result =>
            {
                if (result)
                {
                    Form.Subsite.Value = "";
                    Form.Subsite.Text = "";
                    if (!IsNew && clearflag == 0 && haspos)
                    {
                        Service.ClearPosConfigInfo(Form.id.Value.ToString(), () =>
                        {
                            Form.grid.Clear();
                            clearflag = 1;
                            haspos = false;
                        });
                    }
                    else
                    {
                        Form.grid.Clear();
                    }
                    Form.Subsite.IsEnabled = false;
                    Form.grid.IsEnabled = false;
                }
                else
                {
                    Form.IfDefaultWxpay.IsChecked = false;
                    Form.Subsite.IsEnabled = true;
                    Form.grid.IsEnabled = true;
                }
            });
        }

        public void doValidate()
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Form.WxpayCode.Value.ToString()), "编号不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.WxpayName.Value.ToString()), "全名不能为空！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Form.Subsite.Value.ToString()) && Form.IfDefaultWxpay.IsChecked == false, "分支机构不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.PID.Value.ToString()), "微信商户号不能为空！");

            var posids = Form.grid.SaveData(false).Cast<IHashObject>()
                .Where(item => item.GetValue<int>("posid", -1) > 0).ToList();
            foreach (IHashObject pos in posids)
            {
                int count = posids.Count(item => item.GetValue<int>("posid", -1) == pos.GetValue<int>("posid", -1));
                UIUtils.CheckError(count > 1, string.Format("多次关联POS终端{0}！", pos.GetValue<string>("usercode", string.Empty)));
            }
            string allcode = Form.allusercode.Value.ToString();
            UIUtils.CheckError(!string.IsNullOrEmpty(allcode) && allcode.Split(',').Contains(Form.WxpayCode.Value.ToString()), "编号不能重复！");
            string allfull = Form.allfullname.Value.ToString();
            UIUtils.CheckError(!string.IsNullOrEmpty(allfull) && allfull.Split(',').Contains(Form.WxpayName.Value.ToString()), "全名不能重复！");
        }
    }
}
