/*
 * Lets the user set a print count and an unlock password, either for one operator or globally, and
 * saves them through the service. Initialize reads inputType from the page parameters, sets the
 * title and stores the mode in caseType. That value is written to the form's inputType field, so
 * doOk saves it with the rest of the form data.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaClient.Service
{
    /// <summary>
    /// 设置打印控制
    /// </summary>
    public class SetPrintControlAction : PageAction<SetPrintControlForm, SetPrintControlServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            String vle = Form.PageParams.GetValue<String>("inputType").ToString();
            // Only "user" and "full" are recognised. Any other value leaves caseType null, and
            // that null is written to the inputType field.
            switch (vle)
            {
                case "user":
                    String usrname = Form.PageParams.GetValue<String>("efullname").ToString();
                    Form.Title = "操作员【" + usrname + "】" + "打印控制设置";
                    caseType = "user";
                    break;
                case "full":
                    Form.Title = "全局打印控制设置";
                    caseType = "full";
                    break;
                default:
                    break;
            }
            Form.inputType.Value = caseType;

        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOk(object sender, EventArgs e)
        {
            String num = Convert.ToString(Form.printCount.Value);
            String pwd = Convert.ToString(Form.printPassword.Value);
            // A count turns control on and must be at least 1. An empty count removes control,
            // which is allowed only when the password is empty or blank.
            if (!String.IsNullOrEmpty(num))
            {
                UIUtils.CheckError(Convert.ToInt32(num) < 1, "打印次数最小值为1");
                // A password made only of spaces is rejected and cleared first: "  " trims to
                // length 0 but has length 2. An empty password passes this check.
                if (pwd.Trim().Length == 0 && pwd.Length != 0)
                {
                    Form.printPassword.Value = null;
                    UIUtils.CheckError(true, "解锁密码不能为空格！");
                }
            }
            else UIUtils.CheckError(String.IsNullOrEmpty(pwd.Trim()) == false, "解除打印控制，打印次数和解锁密码必须同时为空！");

            IHashObject data = Form.SaveData();
            // etypeID is not a form field, so it is added from the page parameters before saving.
            data.Add("etypeID", Form.PageParams.GetValue<String>("etypeID").ToString());
            Service.ShowWaiting(Form, "正在保存");
            Service.Save(data, delegate()
            {
                // The dialog closes only in the save callback, after the service call has
                // completed.
                MessageBox.Show("恭喜您，打印控制配置保存成功！\r\n\r\n再次进入系统时方可生效！");
                Form.Close();
            });

        }

        /// <summary>
        /// 初始化 CarpaClient.Service.SetPrintControlAction 类的新实例。
        /// </summary>
        /// <param name="form">窗体</param>
        public SetPrintControlAction(SetPrintControlForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 CarpaClient.Service.SetPrintControlAction 类的新实例。
        /// </summary>
        public SetPrintControlAction()
            : base()
        {
        }

        /// <summary>
        /// 创建窗体的抽象方法。
        /// </summary>
        /// <returns>创建好的窗体实例</returns>
        protected override SetPrintControlForm CreateForm()
        {
            return GamlReader.LoadForm<SetPrintControlForm>("Service/SetPrintControl.gaml");
        }

        private string caseType = null;


    }
}
