/*
 * Handles registering, updating and unbinding a dog number entered together with a register code.
 * It calls the service and turns numeric result codes into messages through
 * TrayAppUtilsClient.GetWebDogMsg. doConfirm first asks Service.GetIsCloudModel; when that is true
 * it skips registration and sends the user to the trusteeship page instead. The update, unbind and
 * confirm handlers require a non-empty dog number, checked with UIUtils.CheckError before the
 * service call. Other buttons open the register, status-list and trusteeship pages as modal pages.
 */
namespace CarpaClient.Tray
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaClient.Plug;
    using table = CarpaClient.Tray.PeriodRegisterForm;
    using CarpaServer.Tray.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    
    
    /// <summary>
    /// 表 PeriodRegisterForm 的模型。
    /// </summary>
    public class PeriodRegisterAction : PageAction<PeriodRegisterForm, PeriodRegisterServiceProxy>
    {
        
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            base.Initialize();
        }
        
        internal void onRad2Click(object sender, EventArgs e)
        {
            // Opens the trusteeship page in "manage" mode, then closes this form by passing true
            // to Close.
            PageAction p = ObjFty.New<TrusteeshipModelAction>();
            p.PageParams["type"] = "manage";
            p.ExecuteModal();
            Form.Close(true);
        }
        internal void doRegisterDog(object sender, EventArgs e)
        {
            PageAction p = ObjFty.New<RegisterPageAction>();
            p.ExecuteModal();
        }
        internal void doUpdateDog(object sender, EventArgs e)
        {
            string shanghaoma = Form.dogNumber.Text;
            string zhucema = Form.registerCode.Text;

            // Only emptiness is checked, and the dog number is sent as typed, without trimming.
            UIUtils.CheckError(string.IsNullOrEmpty(shanghaoma), "未填写狗号，无法更新狗信息！");

            Service.UpdateDog(shanghaoma, (int result) =>
            {
                // Result 0 means success and -1 a plain failure. Any other code appends
                // GetWebDogMsg's text for that code after "更新失败！".
                if (result == 0) MessageBox.Show("更新成功！");
                else if (result == -1) MessageBox.Show("更新失败！");
                else
                {
                    MessageBox.Show("更新失败！" + TrayAppUtilsClient.GetWebDogMsg(Convert.ToInt32(result)));
                }

            }
            );
        }
        internal void doUnBindDog(object sender, EventArgs e)
        {
            string dog = Form.dogNumber.Text;
            string registerCode=Form.registerCode.Text;
            UIUtils.CheckError(string.IsNullOrEmpty(dog), "未填写狗号，无法解绑！");
            Service.UnBindDog(dog, registerCode,
                       result =>
                       {
                           // UnBindDog returns its result as a string. "0" reports success and
                           // clears both fields. Any other value goes through Convert.ToInt32 to
                           // get its message, which throws if the value is not numeric.
                           if (result == "0")
                           {
                               MessageBox.Show("已解绑成功！");
                               Form.dogNumber.Value = "";
                               Form.registerCode.Value = "";

                           }
                           else
                           {
                               var n = TrayAppUtilsClient.GetWebDogMsg(Convert.ToInt32(result));
                               MessageBox.Show(n);
                           }

                       }
                       );
        }

        internal void doQueryRegisterStatus(object sender, EventArgs e)
        {

            PageAction p = ObjFty.New<RegisterStatusListAction>();
            p.ExecuteModal();
        }
        /// <summary>
        /// 确认
        /// </summary>
        public void doConfirm(object sender, EventArgs e) 
        {
            // This check is synchronous. When it is true, the message box's callback opens the
            // trusteeship page through onRad2Click, and registration does not run.
            if (Service.GetIsCloudModel())
            {
                MessageBox.Show("已经启用多套软件模式，不能再使用单套软件模式！", () => onRad2Click(sender, e));
                return;
            }

            UIUtils.CheckError(string.IsNullOrEmpty(Form.dogNumber.Text), "未填写狗号，无法激活！");

            // The request sends virtualdirectory and dcompname empty and flag as 1. The dog number
            // and register code are trimmed, unlike in the update and unbind handlers.
            IHashObject data = new HashObject();
           

            data["virtualdirectory"] = "";
            data["dognumber"] = Form.dogNumber.Text.Trim();
            data["registercode"] = Form.registerCode.Text.Trim();
            data["dcompname"] = "";
            data["flag"] = 1;
            // The waiting indicator is shown on this form before the network registration starts.
            Service.ShowWaiting(this.Form, "校验中，请稍候");
            //网络验证
            Service.Register(data
                , result =>
                {
                    // Every result, success or not, is shown as GetWebDogMsg's text, so the
                    // service must return a numeric code.
                    MessageBox.Show(TrayAppUtilsClient.GetWebDogMsg(Convert.ToInt32(result)));
                }
                );
        }

        /// <summary>
        /// 创作 PeriodRegisterAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 PeriodRegisterForm  窗体。</param>
        public PeriodRegisterAction(PeriodRegisterForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 PeriodRegisterAction  的新实例。
        /// </summary>
        public PeriodRegisterAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 PeriodRegisterForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override PeriodRegisterForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PeriodRegisterForm>("Tray/PeriodRegister.gaml");
        }
	}
}
