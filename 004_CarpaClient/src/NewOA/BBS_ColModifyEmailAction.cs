using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 修改员工的邮箱：页面参数 employeetypeid 是员工，服务端的 Email 填入 tEmail；
    /// 修改成功后以 Ok 关闭(人员列表随之刷新)。
    /// </summary>
    public class BBS_ColModifyEmailAction : PageAction<BBS_ColModifyEmailForm, BBS_ColModifyEmailServiceProxy>
    {
        public BBS_ColModifyEmailAction(BBS_ColModifyEmailForm form) : base(form) { }

        public BBS_ColModifyEmailAction() { }

        protected override BBS_ColModifyEmailForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColModifyEmailForm>("NewOA/BBS_ColModifyEmail.gaml");
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["employeetypeid"] = PageParams["employeetypeid"];
            data["email"] = Form.tEmail.Text.Trim();
            Service.BBSEmail(data, delegate(bool result)
            {
                if (result)
                {
                    Form.DoOk();
                }
                else
                {
                    MessageBox.Show("修改失败");
                }
            });
        }
    }
}
