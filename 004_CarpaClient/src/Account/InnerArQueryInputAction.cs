/*
 * Collects the criteria for the inner receivable query. The branch panel is shown only when
 * SysData.IfSType is set. Confirming saves the form data, stores it as the default scheme when
 * UserConfig.saveinput is on, then opens InnerArQueryListAction with that data and closes this
 * form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;


using CarpaClient.Common;


namespace CarpaClient.Account
{
    public class InnerArQueryInputAction : ReportBasePager<InnerArQueryInputForm, InnerArQueryInputServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InnerArQueryListAction)), data, Form);

        }

        public void doClearDstype(object sender, EventArgs e)
        {
            // Both the value and the displayed text are cleared, so the field does not show a name
            // that has no value behind it.
            this.Form.dstypeFullName.Value = "";
            this.Form.dstypeFullName.Text = "";
        }

        #endregion

        #region constructor

        public InnerArQueryInputAction(InnerArQueryInputForm form) : base(form) { }

        public InnerArQueryInputAction() { }

        protected override InnerArQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArQueryInputForm>("Account/InnerArQueryInput.gaml");
        }
        #endregion
    }
}
