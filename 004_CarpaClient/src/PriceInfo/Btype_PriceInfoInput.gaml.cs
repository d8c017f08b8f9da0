/*
 * Condition page for unit price information whose behaviour depends on the resel page parameter.
 * Initialize stores type in inputtype before base.Initialize, then shows the scheme controls only
 * for resel "0" and the hint label only for "2". doConfirm opens BtypePriceInfoAction with the
 * saved conditions for "0", and asks for confirmation before DoOk for "2". Any other value calls
 * DoOk directly.
 */
namespace CarpaClient.PriceInfo
{
    using Galbenia.Windows.Controls;
    using CarpaServer.PriceInfo.Proxy;
    using System;

    public class Btype_PriceInfoInputAction : CarpaClient.ReportBasePager<CarpaClient.PriceInfo.Btype_PriceInfoInputForm, Btype_PriceInfoInputServiceProxy>
    {
        public override void Initialize()
        {
            // type falls back to an empty string when absent; resel below has no such default and
            // is converted with ToString on every use.
            this.inputtype = base.PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            base.Form.hintLabel.IsVisible = base.PageParams["resel"].ToString() == "2";
            base.Form.schemePanel.IsVisible = base.PageParams["resel"].ToString() == "0";
            base.Form.schemevp.IsVisible = base.PageParams["resel"].ToString() == "0";
            base.Form.defaultScheme.IsVisible = base.PageParams["resel"].ToString() == "0";
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject saveConditionParams = base.Form.SaveData();
            // The default scheme is saved only when saveinput is on and resel is "0", the same
            // case in which the scheme controls are visible.
            if (UserConfig.saveinput && (base.PageParams["resel"].ToString() == "0"))
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (base.PageParams["resel"].ToString() == "0")
            {
                new CarpaClient.ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.BtypePriceInfoAction), new object[0]), saveConditionParams, base.Form);
            }
            else if (base.PageParams["resel"].ToString() == "2")
            {
                // handle is still null at the check, so the lambda is always assigned. It is
                // handed to MessageBoxConfirm.ConfirmOk along with the copy-to-branches question,
                // and this branch never calls DoOk directly.
                Galbenia.Windows.Controls.MessageBoxConfirm.MessageBoxConfirmOkHandler handle = null;
                string cstr = "确定要将当前的物价信息复制给所选的分支机构吗？";
                if (handle == null)
                {
                    handle = () => base.Form.DoOk();
                }
                Galbenia.Windows.Controls.MessageBoxConfirm.ConfirmOk(cstr, handle);
            }
            else
            {
                base.Form.DoOk();
            }
        }

        /// <summary>
        /// Clears both the stored value and the displayed text of the stype selector.
        /// </summary>
        public void doini(object sender, EventArgs e)
        {
            base.Form.stype.Value = "";
            base.Form.stype.Text = "";
        }

        public Btype_PriceInfoInputAction(CarpaClient.PriceInfo.Btype_PriceInfoInputForm form) : base(form)
        {
        }

        public Btype_PriceInfoInputAction()
        {
        }

        protected override CarpaClient.PriceInfo.Btype_PriceInfoInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CarpaClient.PriceInfo.Btype_PriceInfoInputForm>("PriceInfo/Btype_PriceInfoInput.gaml");
        }

        private void fri()
        {
            base.Form.DoOk();
        }
    }
}
