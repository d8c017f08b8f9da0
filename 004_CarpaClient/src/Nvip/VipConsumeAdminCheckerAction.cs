/*
 * Admin confirmation dialog for clearing a VIP card's points. It reads the card number and amount
 * from the page parameters and the handler from the form. It sends the clear request through the
 * VIP consume service and reports the result to the user.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// VIP积分清零管理员审核交互逻辑类
    /// </summary>
    public class VipConsumeAdminCheckerAction : PageAction<VipConsumeAdminCheckerForm,VipConsumeAdminCheckerServiceProxy>
    {
        /// <summary>
        /// Grid supplied by the caller so its page can be reloaded after the points are cleared. It
        /// may stay null.
        /// </summary>
        private XWGrid tag;

        public XWGrid Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        //确认
        public void DoConfirm(object sender, EventArgs e)
        {
            // A handler must be picked before anything is sent, and the dialog stays open while it
            // is missing.
            if (string.IsNullOrEmpty(Form.etypeFullName.Text))
                MessageBox.Show("经手人不能为空");
            else
            {
                // The VipConsumeServiceProxy is obtained by creating a VipConsumeAction through
                // the plug-in factory and taking its Service.
                VipConsumeServiceProxy proxy = Plug.ObjectFactory.Create<VipConsumeAction>(typeof(VipConsumeAction)).Service;
                string vipcardno = PageParams.GetValue<string>("vipcardno");
                string etypeid = Convert.ToString(Form.etypeFullName.Value);
                // "vipcardno" and "money" must have been put into PageParams by whoever opened
                // this dialog.
                decimal money = PageParams.GetValue<decimal>("money");
                // ClearPoint is asynchronous. The form close below runs without waiting for its
                // result; the grid is refreshed once the result arrives.
                proxy.ClearPoint(vipcardno, etypeid, money, v =>
                {
                    MessageBox.Show(v ? "积分清零成功!" : "操作失败!");
                    // Without a Tag the result is still shown, but no list is refreshed.
                    if (Tag != null) Tag.Pager.RefreshPage();
                });
                Form.Close();
            }
        }

        public VipConsumeAdminCheckerAction(VipConsumeAdminCheckerForm form)
            : base(form) { }

        public VipConsumeAdminCheckerAction() { }

        protected override VipConsumeAdminCheckerForm CreateForm()
        {
            return GamlReader.LoadForm<VipConsumeAdminCheckerForm>("Nvip/VipConsumeAdminChecker.gaml");
        }
    }
}
