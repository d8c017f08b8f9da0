/*
 * Registers a soft dog from the dog number and verification code entered on the form. When a code
 * is entered, DoOK marks the data with regtype "regno" and sends it to RegisterSoftDog. Without a
 * code, dog numbers of 12 or more characters are refused. Shorter ones follow one of three paths.
 * If the number matches PageParams "dogno" and "dogstatus" is 1, 2 or 3, a code is demanded. If it
 * matches with any other status, temporary activation through SoftDogCardNoAction is offered. If
 * it differs, CardNoReg decides between demanding a code and offering temporary activation.
 * RegisterSoftDog closes the form with OK only after a non-negative result code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Proxy;
using CarpaServer.Cloud.Proxy;
using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient
{
    public class SoftRegisterAction : PageAction<SoftRegisterForm, SoftRegisterServiceProxy>
    {
        /// <summary>
        /// Stays 0 unless registration succeeds and the result's "issucess" value is read when the
        /// success message is dismissed.
        /// </summary>
        public int issuccess = 0;
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData();
            string dogNo = data.GetValue<string>("dogno", string.Empty);
            string regNo = data.GetValue<string>("regno", string.Empty);
            if (string.IsNullOrEmpty(dogNo))
            {
                // The callback moves focus back to the empty field after the message closes.
                GraspMessageBox.Show("狗号不能为空！", delegate(){base.Form.DogNo.Focus();});
                return;
            }
            // For example, a 12-character dog number with no code is refused here, while an
            // 11-character one falls through to the branch below.
            if (string.IsNullOrEmpty(regNo) && (dogNo.Length >= 12))
            {
                GraspMessageBox.Show("验证码不能为空！", delegate() { base.Form.RegNo.Focus(); });
                return;
            }
            int dogstauts = base.PageParams.GetValue<int>("dogstatus", 0);
            // Compares the typed dog number with the one the caller passed in PageParams.
            bool isSameNO = dogNo == base.PageParams.GetValue<string>("dogno", string.Empty);
            if (string.IsNullOrEmpty(regNo) && (dogNo.Length < 12))
            {
                if (isSameNO)
                {
                    if (dogstauts == 3 || dogstauts == 2 || dogstauts == 1)
                    {
                        GraspMessageBox.Show("验证码不能为空！",delegate(){base.Form.RegNo.Focus();});
                        return;
                    }
                    else
                        GraspMessageBox.ConfirmOk("您没有输入[验证码]，不能完成软狗激活。是否需要临时激活您的软件？\n确定：临时激活软件(30天内必须完成注册)。\n取消：返回，继续输入[验证码]完成激活。", delegate()
                        {
                            // Temporary activation hands over the dog number and form guid. This
                            // form is then closed without DoOk, so issuccess stays 0.
                            SoftDogCardNoAction softact = new SoftDogCardNoAction();
                            softact.PageParams["dogno"] = dogNo;
                            softact.PageParams["guid"] = data.GetValue<string>("guid");
                            softact.ExecuteModal();
                            this.Form.Close();
                        });
                }
                else
                    //如果狗不一致则需要检查此狗号是否已经被领用
                    Service.CardNoReg(data, delegate(bool isR)
                    {
                        // A false reply from CardNoReg means temporary activation is not offered,
                        // and a code is required instead.
                        if (!isR)
                        {
                            GraspMessageBox.Show("验证码不能为空！", delegate() { this.Form.RegNo.Focus(); });
                            return;
                        }
                        else
                            //验证码为空则转为临时激活界面
                            GraspMessageBox.ConfirmOk("您没有输入[验证码]，不能完成软狗激活。是否需要临时激活您的软件？\n确定：临时激活软件(30天内必须完成注册)。\n取消：返回，继续输入[验证码]完成激活。", delegate()
                            {
                                SoftDogCardNoAction softact = new SoftDogCardNoAction();
                                softact.PageParams["dogno"] = dogNo;
                                softact.PageParams["guid"] = data.GetValue<string>("guid");
                                softact.ExecuteModal();
                                this.Form.Close();
                            });
                    });
            }
            else
            {
                data["regtype"] = "regno";
                RegisterSoftDog(data);
            }
        }
        public void RegisterSoftDog(IHashObject data)
        {
            Service.RegSoftDog(data, delegate(IHashObject result)
            {
                // A missing "code" defaults to 0, which counts as success. Only negative codes
                // show the server message and stop.
                int iResult = result.GetValue<int>("code", 0);
                if (iResult < 0)
                {
                    GraspMessageBox.Show(result.GetValue<string>("msg", string.Empty));
                    return;
                }
                else
                {
                    // issuccess is set inside the dismiss callback, just before DoOk, so it is in
                    // place by the time the form reports OK.
                    GraspMessageBox.Show("软件激活成功！", delegate() { issuccess = result.GetValue<int>("issucess", 0); this.Form.DoOk(); });
                }
            });
        }

        public SoftRegisterAction(SoftRegisterForm form)
            : base(form)
        {
        }

        public SoftRegisterAction()
        {
        }

        protected override SoftRegisterForm CreateForm()
        {
            return GamlReader.LoadForm<SoftRegisterForm>("SoftRegister.gaml");
        }
    }
}
