/*
 * Validates a five-part IP range entered in five text boxes and saves it together with the
 * selected etypeID. save checks that every part parses as an integer, that the fourth part does
 * not exceed the fifth, that the first part is at most 223 and not 0, and that the others are at
 * most 255. It then sends the form data to the service and shows a success message.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Service
{
    public class AddIpAddrAction: PageAction<AddIpAddrForm, AddIpAddrServiceProxy>
    {
        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// Uses int.TryParse on the value's text. For example, "12" and " 12" pass, while "", "1.5"
        /// and null fail.
        /// </summary>
        private bool isNum(object o)
        {
            int i=0;
            if (o == null)
                return false;
            return int.TryParse(o.ToString(), out i);
        }

        public void save(object sender, EventArgs e)
        {
            string i1 = Form.i1.Text;
            string i2 = Form.i2.Text;
            string i3 = Form.i3.Text;
            string i4 = Form.i4.Text;
            string i5 = Form.i5.Text;
            if (!isNum(i1) || !isNum(i2) || !isNum(i3) || !isNum(i4) || !isNum(i5))
            {
                UIUtils.CheckError(true, "IP地址的格式不正确！");
            }
            if (i1 == "" && i2 == "" && i3 == "" && i4 == "" && i5 == "")
            {
                UIUtils.CheckError(true, "IP地址未设置完整！");
            }
            else
            {
                // The fourth and fifth parts act as the start and end of the range. For example,
                // 10 and 20 pass, while 20 and 10 raise the range error.
                if (Convert.ToInt32(i4) > Convert.ToInt32(i5))
                {
                    UIUtils.CheckError(true, "IP地址范围设置不正确！");
                }
            }
            int p0, p1, p2, p3, p4;
            int.TryParse(i1, out p0);
            int.TryParse(i2, out p1);
            int.TryParse(i3, out p2);
            int.TryParse(i4, out p3);
            int.TryParse(i5, out p4);
            if (p0 > 223 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
            {
                UIUtils.CheckError(true, "IP地址格式不正确！");
            }
            if (p0 == 0)
            {
                UIUtils.CheckError(true, "IP地址第一位不能为0！");
            }
            IHashObject data = Form.SaveData();
            // etypeID is read from its own control and overwrites whatever SaveData returned under
            // that key.
            data["etypeID"] = Form.etypeID.Value;
            Service.Save(data, delegate()
            {
                ShowAlertMessage mes = new ShowAlertMessage(0, "0", "保存成功");
                mes.doShowMessageDelegateOkCancel(0, Form, true, false);
            });
        }
        public void doTextChanged(object sender, EventArgs e)
        {
        }
       
        public AddIpAddrAction(AddIpAddrForm form)
           : base(form) { }

        public AddIpAddrAction() { }

        protected override AddIpAddrForm CreateForm()
        {
            return GamlReader.LoadForm<AddIpAddrForm>("Service/AddIpAddr.gaml");
        }
    }
}
