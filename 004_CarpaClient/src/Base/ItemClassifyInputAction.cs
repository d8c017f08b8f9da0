/*
 * Drives the item classification condition form. On load it shows the stype panel only when
 * SysData.IfSType is set. On confirm it saves the entered condition and, when UserConfig.saveinput
 * is on, stores it as the default scheme. It then either finishes this form through DoOk or opens
 * the ItemClassifyAction page with the condition.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class ItemClassifyInputAction : ReportBasePager<ItemClassifyInputForm,ItemClassifyInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            var condition = Form.SaveData(false,true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // When the page parameter notre equals 1, the form finishes through DoOk and no
            // ItemClassifyAction page is created.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                var action = Plug.ObjectFactory.Create<PageAction>(typeof(ItemClassifyAction));
                new ActionFormEvent().doExecuteMdiClose(action, condition, Form); 
            }
        }


        public ItemClassifyInputAction(ItemClassifyInputForm form) : base(form)
        {

        }

        public ItemClassifyInputAction()
        {

        }


        protected override ItemClassifyInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ItemClassifyInputForm>("Base/ItemClassifyInput.gaml");
        }
    }
}
