/*
 * Collects query conditions on an input form. On confirm it opens the DepYsCxListAction page with
 * those conditions and closes this form through ActionFormEvent.
 */
#pragma warning disable 1591
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class DepYsCxInputAction : Galbenia.Windows.Controls.PageAction<DepYsCxInputForm, CarpaServer.Account.Proxy.DepYsCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stype panel is shown only when the system-wide SysData.IfSType flag is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
public void doConfirm(object sender, EventArgs e)
        {

            IHashObject hash = Form.SaveData();
            // Every query started here carries ntype "1". The bhys checkbox is turned into the
            // string "1" or "0", so the list page receives a text flag rather than a bool.
            hash["ntype"] = "1";
            hash["bhys"] = Form.bhys.IsChecked ? "1" : "0";
            new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Account.DepYsCxListAction)), hash, Form);
        }

        public DepYsCxInputAction(DepYsCxInputForm form)
            : base(form)
        {
        }

        public DepYsCxInputAction()
        {
        }

        protected override DepYsCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<DepYsCxInputForm>("Account/DepYsCxInput.gaml");
        }
    }
}
