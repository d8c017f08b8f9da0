/*
 * Asks the user to confirm, then deletes the bulletin board message shown in the detail form and
 * closes the form once the service reports success. The form is loaded from its GAML definition
 * when the action creates it.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 布告栏查看消息交互逻辑类
    /// </summary>
    public class BBS_ColMessageDetailAction : PageAction<BBS_ColMessageDetailForm, BBS_ColMessageDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoDel(object sender, EventArgs e)
        {
            if(UIUtils.Confirm("您确定删除吗？"))
            {
                // The id is read from the form's current data, so the form must have been loaded
                // with a record containing an "id" field.
                IHashObject data = Form.SaveData();
                // The delete runs through the service proxy, and the callback only runs after the
                // server call completes, so the form stays open until then.
                Service.DoDel(Convert.ToInt32(data["id"]), () =>
                    {
                        MessageBox.Show("消息删除成功！");
                        Form.Close();
                    });
            }
        }

        public BBS_ColMessageDetailAction(BBS_ColMessageDetailForm form) : base(form) { }

        public BBS_ColMessageDetailAction() { }

        protected override BBS_ColMessageDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColMessageDetailForm>("NewOA/BBS_ColMessageDetail.gaml");
        }
    }
}
