/*
 * Generates the loss and overflow (BSBY) bills for a stock count from the PdPress form. When the
 * flpd toggle is checked, the create handler first requires a product and, if the count holds
 * goods not selected, asks before going on. DoBSBY then chains asynchronous service calls: the
 * version check, the IsChecked status, an optional confirmation followed by ModifyData, and
 * finally CreateBSBY. On success the optional _CloseHandler runs and the form closes.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient.vch;

using CarpaServer.Stock.PanDian.Proxy;

namespace CarpaClient.Stock.PanDian
{
    public class PdPressAction : PageAction<PdPressForm, PdPressServiceProxy>
    {

        /// <summary>
        /// Optional callback, called with a null argument after a successful creation and just
        /// before Form.DoOk; nothing in this class assigns it.
        /// </summary>
        public VchUtils_AfterVchCloseHandler _CloseHandler;
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void OnCreateBCBY(object sender, System.EventArgs e)
        {
            

            if ((Form.flpd as ToggleButton).IsChecked)
            {
                // CheckError gets the empty-Ptype condition and its message, so with flpd on a
                // product must be chosen before any service call.
                UIUtils.CheckError(string.IsNullOrEmpty(Form.Ptype.Text), "请选择需要进行盘点的商品！");

                IHashObject para = Form.SaveData();
                        // IsSelectAll is called synchronously on the saved form data. A false
                        // result means the count holds goods not currently selected, so the user
                        // is asked before DoBSBY runs.
                        bool flag = Service.IsSelectAll(para);
                        if (!flag)
                        {
                            string str1 = "盘点单中存在您当前未选中的商品\n【确认】继续盘点\n【取消】取消当前盘点操作";
                            string[] strArray1 = { "    确认    ", "    取消    " };
                            MessageBox.Ask(str1, strArray1, btn =>
                            {
                                // A button index of 1 returns without creating bills; any other
                                // index continues to DoBSBY.
                                if (btn == 1)
                                    return;
                                DoBSBY();
                            });
                        }
                        else
                        {
                            DoBSBY();
                        }
                    }
                    else
                    {
                        DoBSBY();
                    }
        }
        private void DoBSBY()
        {
            Service.CheckAppVersion(returnValue =>
            {
                if (returnValue)
                    MessageBox.Show("试用版已到期，不能生成报损报溢单，请换正版！");
                else
                {
                    IHashObject Params = Form.SaveData();
                    // pdtype defaults to "1". The toggles are tested in the order bfpd, qbpd,
                    // flpd, so the first checked one picks "0", "1" or "2"; with none checked, "1"
                    // remains.
                    string pdtype = "1";
                    if (System.Convert.ToBoolean(Form.bfpd.Value))
                        pdtype = "0";
                    else if (System.Convert.ToBoolean(Form.qbpd.Value))
                        pdtype = "1";
                    else if (System.Convert.ToBoolean(Form.flpd.Value))
                        pdtype = "2";
                    //调用前 先检测数据状态
                    //调用后的判断条件：-1为错误，0为可以调用，1为询问后调用
                    Service.IsChecked(Params, result =>
                    {
                        if (result == 0)
                        {
                            // pdtype is added to Params only here, after IsChecked, so the status
                            // check sees Params without it.
                            Params["pdtype"] = pdtype;
                            // The button stays disabled while CreateBSBY runs. It is re-enabled
                            // first thing in the callback, so it works again even when returndata
                            // reports a failure.
                            Form.btnCreateBCBY.IsEnabled = false;
                            Service.CreateBSBY(Params, data =>
                            {
                                Form.btnCreateBCBY.IsEnabled = true;

                                // The result is read from data. A negative
                                // returndata means failure.
                                if (UIUtils.CheckAlert(data.GetValue<int>("returndata") < 0, data.GetValue<string>("returnmessage"))) return;

                                UIUtils.ShowMessage("盘点处理成功！");
                                if (_CloseHandler != null)
                                    _CloseHandler(null);
                                Form.DoOk();
                            });
                        }
                        else if (result == 1)
                        {
                            string msg = "当前盘点单已做过部分报损报溢处理，确定重新生成报损报溢单吗？\n重新生成将删除原有报损报溢单!";
                            MessageBoxConfirm.ConfirmOk(msg, () =>
                            {
                                // In this path the user has confirmed regenerating, which the
                                // message warns removes the existing bills. ModifyData runs first,
                                // and CreateBSBY is called only from its callback, with the same
                                // pdtype and button handling as the direct path.
                                Service.ModifyData(Params, () =>
                                {
                                    Params["pdtype"] = pdtype;
                                    Form.btnCreateBCBY.IsEnabled = false;
                                    Service.CreateBSBY(Params, data =>
                                    {
                                        Form.btnCreateBCBY.IsEnabled = true;
                                        if (UIUtils.CheckAlert(data.GetValue<int>("returndata") < 0, data.GetValue<string>("returnmessage"))) return;

                                        UIUtils.ShowMessage("盘点处理成功！");
                                        if (_CloseHandler != null)
                                            _CloseHandler(null);
                                        Form.DoOk();
                                    });
                                });
                            });
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("生成报损报溢单失败!");
                        }
                    });
                }
            });
        }
        internal void flpdChange(object sender, System.EventArgs e)
        {
            // Ptype is visible only while flpd is checked, which matches the product requirement
            // in OnCreateBCBY.
            Form.Ptype.IsVisible = (Form.flpd as ToggleButton).IsChecked;
        }
        public PdPressAction(PdPressForm form)
            : base(form)
		{
		}

		public PdPressAction()
		{
		}

		protected override PdPressForm CreateForm()
		{
			return GamlReader.LoadForm<PdPressForm>("Stock/PanDian/PdPress.gaml");
		}
    }
}
