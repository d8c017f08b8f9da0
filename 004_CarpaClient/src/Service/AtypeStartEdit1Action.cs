/*
 * Edits the opening information of the item whose id arrives in the "typeid" page parameter.
 * Initialize puts that id into the form and shows the S-type panel from SysData.IfSType. doOk
 * sends the whole form to AtypeStartEdit1Save; on a zero result it shows a success message, and
 * the form's DoOk runs once that message is dismissed.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{

    public class AtypeStartEdit1Action : PageAction<AtypeStartEdit1Form, AtypeStartEdit1ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.typeid.Value = base.PageParams.GetValue<string>("typeid");
            this.Form.sTypeHPanel.IsVisible = SysData.IfSType;
           
        }

        #region 按钮事件

        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Service.AtypeStartEdit1Save(data, result =>
            {
                // Any non-zero result shows nothing here and leaves the form open.
                if (result == 0)
                {
                    MessageBox.Show("修改期初信息成功！",()=>{this.Form.DoOk();});
                }
            });
        }

        #endregion

        #region 业务逻辑

        public AtypeStartEdit1Action(AtypeStartEdit1Form form) : base(form) { }
        public AtypeStartEdit1Action() { }

        protected override AtypeStartEdit1Form CreateForm()
        {
            return GamlReader.LoadForm<AtypeStartEdit1Form>("Service/AtypeStartEdit1.gaml");
        }

        #endregion
    }
}
