/*
 * Dialog action for adding or editing a price type. Initialize reads the type, the price type ID
 * and both names from the page parameters into fields and text boxes. DoOK checks that neither
 * name is empty, sends the names to the service, and closes the form through DoOk unless the
 * service reports a duplicate. DoCancel closes without saving.
 */
using System;
using System.Windows.Controls;
using Proxy = CarpaServer.Other.Proxy.XwPPriceTypeSetAddServiceProxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class XwPPriceTypeSetAddAction : PageAction<XwPPriceTypeSetAddForm, Proxy>
    {
        string prtypeid;
        int type;

        public XwPPriceTypeSetAddAction(XwPPriceTypeSetAddForm form) : base(form)
        {
        }

        public XwPPriceTypeSetAddAction()
        {
        }

        protected override XwPPriceTypeSetAddForm CreateForm()
        {
            return GamlReader.LoadForm<XwPPriceTypeSetAddForm>("Other/XwPPriceTypeSetAdd.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            type = PageParams.GetValue<int>("type");
            prtypeid = PageParams.GetValue("prtypeid", "");
            Form.prname.Text = PageParams.GetValue("prname", "");
            Form.prdisname.Text = PageParams.GetValue("prdisname", "");
            var issystem = PageParams.GetValue<int>("issystem", 0);
            // System price types (issystem 1) keep their fixed name locked. Any other value,
            // including a missing one that defaults to 0, leaves the name editable.
            Form.prname.IsEnabled = issystem == 1 ? false : true;//由于初始化有系统3个属性的价格类型，当改变时系统自动加到里面，在修改原有的系统价格类型时，固定名称与显示名称均不能被改变。 2013-3-4
        }
        internal void DoOK(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Form.prname.Text), "固定名称不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.prdisname.Text), "显示名称不能为空！");
            IHashObject data = new HashObject();
            // The stored price type ID is sent unchanged, and is an empty string when the page was
            // opened without one.
            data["prtypeid"] = prtypeid;
            data["prname"] = Form.prname.Text;
            data["prdisname"] = Form.prdisname.Text;
            int i = Service.Add(data);
            // The service result picks the outcome: 1 reports a duplicate fixed name and 2 a
            // duplicate display name, while any other result goes on to DoOk.
            UIUtils.CheckError(i == 1, "固定名称重复，请重新输入！");
            UIUtils.CheckError(i == 2, "显示名称重复，请重新输入！");
            Form.DoOk();
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }
    }
}
