using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 修改商户价格等级操作 (opened by the unit binding page with the bound row as page params)
    /// </summary>
    public class UpdatePriceLevelAction : PageAction<UpdatePriceLevelForm, UpdatePriceLevelServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.merchantname.Text = base.PageParams.GetValue<string>("merchantname");
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        internal void DoOk(object sender, EventArgs e)
        {
            var commandParams = Form.SaveData();
            // Like the bind dialog, the unit of the selected row is sent as "btypeid".
            commandParams["btypeid"] = base.PageParams.GetValue<string>("typeid");
            Service.SetPriceLevel(commandParams, result =>
            {
                UIUtils.CheckError(!result, "修改价格等级失败");
                base.Form.DoOk();
            });
        }

        public UpdatePriceLevelAction(UpdatePriceLevelForm form) : base(form)
        {
        }

        public UpdatePriceLevelAction()
        {
        }

        protected override UpdatePriceLevelForm CreateForm()
        {
            return GamlReader.LoadForm<UpdatePriceLevelForm>("Belvovel/UpdatePriceLevel.gaml");
        }
    }
}
