/*
 * Saves which bill types a brand analysis uses. doConfirm reads the selected values from the
 * form's billType control and joins them with commas. It puts that string and the control's text
 * into the page parameters, sends the string to the service, and closes the form only when the
 * save callback runs.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Account
{
    public class BrandAnalyseBillConfigAction : PageAction<BrandAnalyseBillConfigForm,
            CarpaServer.Account.Proxy.BrandAnalyseBillConfigServiceProxy>
    {
        public BrandAnalyseBillConfigAction()
        {
        }

        public BrandAnalyseBillConfigAction(BrandAnalyseBillConfigForm form)
            : base(form)
        {
        }

        protected override BrandAnalyseBillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BrandAnalyseBillConfigForm>("Account/BrandAnalyseBillConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            string strValue = "";
            object[] values = (object[])Form.billType.Value;
            // The check runs before the join. If Form.billType.Value is not an object array, the
            // cast on the line above throws first.
            UIUtils.CheckError(values.Length <= 0, "单据类型不能为空！");
            if (values.Length > 0)
            {
                // A comma goes only between items, so there is no trailing comma. For example,
                // values {1, 5, 7} become "1,5,7".
                for (int i = 0; i < values.Length; i++)
                {
                    strValue += values[i];
                    if (i < values.Length - 1)
                    {
                        strValue += ",";
                    }
                }
            }
            PageParams["billType"] = strValue;
            PageParams["billName"] = Form.billType.Text;
            // Form.DoOk is inside the save callback, so the form stays open until the server has
            // answered.
            Service.saveConfig(strValue, delegate { Form.DoOk(); });
        }
    }
}
