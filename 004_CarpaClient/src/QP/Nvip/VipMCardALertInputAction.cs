using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Nvip.Proxy;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// The days ahead of the member reminders (birthday, card expiry, event). The three reminder
    /// menus open it with "Altertype" (BAlterType, RAlterType, EAlterType) and the caption in
    /// "Alter": OK opens that reminder with the days. The reminders open it again with "bflag"
    /// "1": OK then only hands the days back in ReturnRowData.
    /// </summary>
    public class VipMCardALertInputAction : PageAction<VipMCardALertInputForm, VipMCardALertInputServiceProxy>
    {
        public IHashObject ReturnRowData = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            if (PageParams.ContainsKey("Alter"))
                Form.Title = PageParams.GetValue<string>("Alter", "");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            ReturnRowData = Form.SaveData();
            if (PageParams.GetValue<string>("bflag", "") == "1")
            {
                Form.DoOk();
                return;
            }
            Type report;
            switch (PageParams.GetValue<string>("Altertype", ""))
            {
                case "BAlterType": report = typeof(VipMBirthdayALertAction); break;
                case "RAlterType": report = typeof(VipMReachdayALertAction); break;
                case "EAlterType": report = typeof(VipMEventAlertAction); break;
                default: Form.DoOk(); return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(report), ReturnRowData, Form);
        }

        public VipMCardALertInputAction(VipMCardALertInputForm form) : base(form) { }

        public VipMCardALertInputAction() { }

        protected override VipMCardALertInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipMCardALertInputForm>("QP/Nvip/VipMCardALertInput.gaml");
        }
    }
}
