/*
 * Drives a member-card entry dialog. The user types or scans a card number, picks one from a
 * selector, or reads it with a card reader, and the service looks it up against the bill date.
 * doConfirm is the central path. With no card loaded it queries the service, which returns an
 * error message, a request to open the fuzzy selector, or card data handed to DoSetValue. Once
 * card data sits in VipObject, later calls check the password and store the card under
 * "vipcardinfo" in PageParams before DoOk. The flag field decides how doOpenVipCardSelector opens
 * the selector, and startTime is shared across key presses to time typing.
 */
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using CarpaClient.Plug;
using SelneFen.Utils;
using CarpaServer.Vch.Proxy;
using System.Windows.Input;
using System;
using System.Windows;
using CarpaClient.Vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace SelneFen.Vch
{
    /// <summary>
    /// 会员卡输入
    /// </summary>
    public class VipCardInputAction: PageAction<VipCardInputForm, VipCardInputServiceProxy>
    {
        /// <summary>
        /// Stays false until doSeletorQueryVipcard runs. Nothing in this class resets it, so after
        /// that every doOpenVipCardSelector call takes the inline selector branch.
        /// </summary>
        private bool flag=false;
        public VipCardInputAction(VipCardInputForm form)
            : base(form)
        {

        }
        public VipCardInputAction()
        { }

        protected override VipCardInputForm CreateForm()
        {
            // Loads the dialog layout from the gaml resource at this relative path.
            return GamlReader.LoadForm<VipCardInputForm>("Vch/VipCardInput.gaml");
        }
        /// <summary>
        /// 窗体显示初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            //快速读取会员卡时会采用接收字符串输入的方法，为了速度短时间输入大量的信息，从而控制会员卡输入框的显示
            Form.VipCardSeletor.IsVisible = UserConfig.VipCardBlurSearch;
            // Exactly one of the two number inputs is shown, and doConfirm reads its card number
            // from that same input.
            Form.VipCardNo.IsVisible = !UserConfig.VipCardBlurSearch;
      
        }
        /// <summary>
        /// Left at default(DateTime), 0001-01-01, which Form_KeyPress treats as "no key of the
        /// current burst seen yet".
        /// </summary>
        public DateTime startTime;

        /// <summary>
        /// 此段代码会按住会员卡读卡器自动输入很快的时间，来判断它是否为正常手动输入的。（正常人工录入的速度是很慢的）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The first key of a burst only records its time and is always accepted.
            if (startTime.ToShortDateString()=="0001-01-01")//初始化是设置的
            {
                startTime = DateTime.Now;
            }
            else
            {
                // Elapsed time is measured from the first key of the burst, not from the previous
                // key. For example, keys at 0 ms and 80 ms are accepted, but a key at 130 ms
                // exceeds 100 ms: the box is cleared, that key is swallowed, and timing restarts.
                TimeSpan result = DateTime.Now.Subtract(startTime);
                var dateDifference = result.TotalMilliseconds;//会员卡数据存取快慢控制，防止将整张单据的数据全部文本输入到此输入框
                if (dateDifference > 100)
                {
                    Form.VipCardNo.Text = "";
                    // Restores the sentinel date so the next key press starts a new 100 ms window.
                    startTime = Convert.ToDateTime("0001-01-01 00:00:00");
                    e.Handled = true;
                }
            }
        }
        
        /// <summary>
        /// Blocking Ctrl+C, Ctrl+X and Ctrl+V means text can reach the box only through key
        /// presses, which Form_KeyPress times.
        /// </summary>
        public void TextEditInput_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //屏蔽复制、粘贴、剪切快捷键
            if ((e.Key == Key.C||e.Key==Key.X||e.Key==Key.V)&& KeyboardUtils.IsControlKeyDown)
            {
                e.Handled = true;
                return;
            }
        }
        /// <summary>
        /// 输入是否使用储值卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // There are three branches: a loaded card without a stored password is accepted at
            // once, a loaded card with a password is checked, and with no card loaded the number
            // is looked up.
            var vipliststr = Form.VipObject.Value as IHashObject;
            if (vipliststr != null && vipliststr["pword"] == null)
            {
                Form.PageParams["vipcardinfo"] = vipliststr;
                Form.DoOk();
            }
            else if (vipliststr != null && vipliststr["pword"] != null)
            {
                #region 密码校验
                var pwordstr = Form.VipCardPassWord.Value;
                UIUtils.CheckAlert(pwordstr == null, "请输入密码！");

                // Compares the stored value with the entry using Equals. A null entry never
                // matches, so it leads to the wrong-password message.
                if (vipliststr["pword"].Equals(pwordstr))
                {
                    Form.PageParams["vipcardinfo"] = vipliststr;
                    Form.DoOk();
                }
                else
                {
                    string str = "输入的密码不正确！";
                    MessageBox.Show(str, () =>
                    {
                        Form.VipCardPassWord.Focus();
                       
                    });
                }
            }
            #endregion

            else
            {
                // No card is loaded yet, so the typed number must be looked up first.
                string vipcard = "";

                if (UserConfig.VipCardBlurSearch == true)
                    vipcard = Convert.ToString(Form.VipCardSeletor.Text);
                else
                    vipcard = Convert.ToString(Form.VipCardNo.Value);
                // The bill date is sent as a string, so the card lookup is evaluated relative to
                // the bill's date.
                var billDate = Form.BillDate.Value;


                // On an empty number, the password box is hidden and focus returns to whichever
                // number input is active, and no query is made.
                if (string.IsNullOrEmpty(vipcard))
                {
                    string str = "请输入会员卡号！";

                    MessageBox.Show(str, () =>
                    {
                        if (UserConfig.VipCardBlurSearch == true)
                        {
                            Form.VipCardPassWord.IsVisible = false;
                            Form.VipCardSeletor.IsVisible = true;
                            Form.VipCardSeletor.Focus();
                        }
                        else
                        {
                            Form.VipCardPassWord.IsVisible = false;
                            Form.VipCardNo.IsVisible = true;
                            Form.VipCardNo.Focus();
                        }
                    });
                    return;
                }
                IHashObject returnValue = Service.QueryVipCard(vipcard, billDate.ToString());
                // A "msg" key means the result is not card data. The value "模糊查找" asks for a fuzzy
                // search, and any other text is shown as an error.
                if (returnValue.ContainsKey("msg"))
                {
                    if (returnValue.GetValue<string>("msg") == "模糊查找")
                    {
                        // The search type returned by the service is kept in the selector's Tag,
                        // where selectVipParam later reads it to choose a filter.
                        Form.VipCardSeletor.Tag = returnValue.GetValue<string>("searchtype", "");
                        doOpenVipCardSelector(Form.VipCardSeletor, e);
                        return;
                    }
                    // The Enter event is cancelled on the error path and on the success path, but
                    // not when the selector is opened.
                    if (e is EnterPressEventArgs)
                        (e as EnterPressEventArgs).Cancel = true;
              
                    var text = returnValue["msg"].ToString();
                    MessageBox.Show(text, () =>
                    {
                        if (UserConfig.VipCardBlurSearch == true)
                            Form.VipCardSeletor.Focus();
                        else
                            Form.VipCardNo.Focus();
                    });
                    
                    return;
                }
                
                // The read button is hidden here because the card now needs a password. DoSetValue
                // repeats the box visibility changes on the dispatcher.
                if (!string.IsNullOrEmpty(returnValue.GetValue<string>("pword")))
                {
                    Form.ReadVipCard.IsVisible = false;
                    Form.VipCardPassWord.IsVisible = true;
                    Form.VipCardPassWord.Focus();
                }
                DoSetValue(returnValue);
                if (e is EnterPressEventArgs)
                    (e as EnterPressEventArgs).Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the dispatcher. Storing the card in VipObject makes the next doConfirm or
        /// doCheckPassWord take the password branch. A card without a password closes the dialog
        /// immediately.
        /// </summary>
        private void DoSetValue(IHashObject returnValue)
        {
            Form.Dispatcher.BeginInvoke(() =>
            {
                Form.VipObject.Value = returnValue;
                if (!string.IsNullOrEmpty(returnValue.GetValue<string>("pword")))
                {
                    Form.VipCardSeletor.IsVisible = false;
                    Form.VipCardNo.IsVisible = false;
                    Form.VipCardPassWord.IsVisible = true;
                    Form.VipCardPassWord.Focus(true);
                }
                else
                {
                    Form.PageParams["vipcardinfo"] = returnValue;
                    Form.DoOk();
                }
            });
        }
        /// <summary>
        /// 检查密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckPassWord(object sender, EnterPressEventArgs e)
        {
            // Compares the stored and entered passwords as strings. It does nothing unless a card
            // with a password is loaded and something was entered.
            this.Form.Dispatcher.BeginInvoke(() =>
            {
                var pwordstr = Form.VipCardPassWord.Value;
                UIUtils.CheckAlert(pwordstr == null, "请输入密码！");
                var vipliststr = Form.VipObject.Value as IHashObject;
                if (vipliststr != null && vipliststr["pword"] != null && pwordstr != null)
                {
                    if (vipliststr["pword"].ToString() == pwordstr.ToString())
                    {
                        Form.PageParams["vipcardinfo"] = vipliststr;
                        Form.DoOk();
                    }
                    else
                    {
                        string str = "输入的密码不正确！";
                        MessageBox.Show(str, () =>
                        {
                            Form.VipCardPassWord.Focus();
                        });
                    }
                }
            });
        }

        /// <summary>
        /// 选择使用储值卡后，输入会员卡号回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryVipcard(object sender, EnterPressEventArgs e)
        {
            doConfirm(sender, e);
        }
        /// <summary>
        /// When flag is set, the SelectorEdit only gets its page path and query parameters, and the
        /// selection arrives through doVipCardSelected. Otherwise a modal selector action is opened
        /// and handled here.
        /// </summary>
        public void doOpenVipCardSelector(object sender, EventArgs e)
        {
            if (flag)
            {
                var form = sender as SelectorEdit;
                string s = "";
                // Blank or whitespace-only text becomes an empty filter. Any other text is passed
                // on untrimmed.
                if (form.Text.Trim().Length == 0)
                    s = "";
                else
                s = form.Text;
                form.SelectorPageParams = selectVipParam(form.Tag == null ? "" : form.Tag.ToString(), s);
                form.SelectorPage = "~/Common/VipCardSelector.gaml";
            }
            else
            {
                var form = sender as SelectorEdit;
                var action = ObjectFactory.Create<PageAction>(typeof(VipCardSelectorAction));
                action.PageParams = selectVipParam(form.Tag == null ? "" : form.Tag.ToString(), string.Empty);
                // On Ok, the selected grid row plus the form's MinCanUseCent value (stored as
                // "mincanusecent") is treated like a service result.
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject r = ((action as CarpaClient.Common.VipCardSelectorAction).Form.grid.SelectedRowData);
                    r["mincanusecent"] = (action as CarpaClient.Common.VipCardSelectorAction).Form.MinCanUseCent.Value;

                    DoSetValue(r);

                };
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 弹出页查询参数
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="searchValues"></param>
        /// <returns></returns>
        IHashObject selectVipParam(string searchType, string searchValues)
        {
            // All four filters start empty and the end date is the bill date. The search type
            // picks which filter gets the value, and unknown or empty types fall back to the card
            // code. For example, type "tel" with text "138" sets btel to "138" and leaves the
            // others empty.
            IHashObject iParam = new HashObject();
            iParam["vipcardcode"] = "";
            iParam["bname"] = "";
            iParam["btel"] = "";
            iParam["bidcard"] = "";
            iParam["enddate"] = Form.BillDate.Value;

            if (searchType == "tel")
                iParam["btel"] = searchValues;
            else if (searchType == "name")
                iParam["bname"] = searchValues;
            else if (searchType == "bid")
                iParam["bidcard"] = searchValues;
            else if (searchType == "code")
                iParam["vipcardcode"] = searchValues;
            else
                iParam["vipcardcode"] = searchValues;

            return iParam;
        }
        public void doVipCardSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Same handling as the modal Ok handler: the selected row gets "mincanusecent" added
            // and goes through DoSetValue.
            IHashObject r = (((e.Form.Action as VipCardSelectorAction).Form.grid).SelectedRowData);
            r["mincanusecent"] = (e.Form.Action as VipCardSelectorAction).Form.MinCanUseCent.Value;
            DoSetValue(r);
        }

        /// <summary>
        /// 弹出页回车查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSeletorQueryVipcard(object sender, EnterPressEventArgs e)
        {
            // Switches doOpenVipCardSelector to the inline mode for this and later calls.
            flag = true;
            var form = sender as SelectorEdit;
            // Enter is cancelled when the text is non-empty and unchanged. Empty text triggers no
            // lookup at all.
            if (form.Text != "" && !form.IsTextChanged)
                e.Cancel = true;
            if (form.Text != "")
            {
                doConfirm(sender, e);
            }

        }
        /// <summary>
        /// 读卡器读取会员卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReadVipCard(object sender, System.EventArgs e)
        {
            string vipCard = string.Empty;
            VipCardReaderRunner runner = new VipCardReaderRunner(UserConfig.VipCardType);
            // If the reader fails to initialise, the method returns without any message.
            runner.VipCardReaderInit(0);
            if (!runner.IsInitSucc)
                return;
            vipCard = runner.VipCardReaderRead();
            // Each Trim removes only its own letter from both ends, applied in sequence. For
            // example, "hy123k" becomes "y123k", then "123k", then "123".
            vipCard = vipCard.Trim('h').Trim('y').Trim('k');
            int val = 0;
            // The number must parse as an Int32, so leading zeros are dropped before the service
            // call: "00123" is sent as "123".
            if (!Int32.TryParse(vipCard, out val))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请确认设备是否正常！");
            }
            else
                Service.ReadVipCardInfo(val.ToString(), ReadVipCardInfo);
        }

        private void ReadVipCardInfo(IHashObject data)
        {
            // A null or empty result, or one without a card code, is reported as a missing card.
            if (data == null || data.Count <= 0 || String.IsNullOrEmpty(data.GetValue<string>("vipcardcode", "")))
            {
                UIUtils.CheckAlert(true, "该会员卡不存在，请重试！");
            }
            else
            {
                // Fills both number inputs with the card code, but no lookup is started here; the
                // user still confirms it through doConfirm.
                this.Form.VipCardNo.Text = data.GetValue<string>("vipcardcode", "");
                this.Form.VipCardSeletor.Value = data.GetValue<string>("vipcardcode", "");
            }
        }
    }
}
