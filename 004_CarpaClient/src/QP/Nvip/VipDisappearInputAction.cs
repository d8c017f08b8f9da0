/*
 * Dialog action for entering a day count. Confirming validates the day count and copies the form
 * data into PageParams. It then either ends the dialog with DoOk when notre is 1, or opens
 * VipDisappearDetailAction in MDI with the same data and closes.
 */
namespace CarpaClient.QP.Nvip
{
    using System;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;

    public class VipDisappearInputAction : PageAction<VipDisappearInputForm, CarpaServer.QP.Nvip.Proxy.VipDisappearInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //跳转详细计算
            var data = base.Form.SaveData();
            if (data != null)
            {
                // Only a value of exactly zero is rejected here.
                if (data.GetValue<int>("intday") == 0)
                {
                    MessageBox.Show("必须输入大于0的正整数");
                    return;
                }
                // The data is copied before branching, so the DoOk path hands the values back
                // through PageParams.
                data.CopyTo(base.PageParams);
                //判断如果还未保存
                if (base.PageParams.GetValue<int>("notre") == 1)
                {
                    base.Form.DoOk();

                }
                else
                {
                    var action = ObjectFactory.Create<PageAction>(typeof(VipDisappearDetailAction));
                    data.CopyTo(action.PageParams);
                    action.ExecuteMDI();
                    base.Form.Close();
                }
            }
        }
        public VipDisappearInputAction(VipDisappearInputForm form) : base(form)
        {
        }
        public VipDisappearInputAction()
        {
        }
        protected override VipDisappearInputForm CreateForm()
        {
            // The form layout is loaded from the gaml resource at this path.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipDisappearInputForm>("QP/Nvip/VipDisappearInput.gaml");
        }

    }
} 
