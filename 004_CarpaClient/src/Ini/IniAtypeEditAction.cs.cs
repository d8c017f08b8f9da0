/*
 * Handles the OK action of an edit page loaded from the Ini/IniAtypeEdit.gaml layout. doOk takes
 * the form's saved data, rejects a negative total, and copies ctypeid, typeid and mode from the
 * page parameters into that data. It then sends the data to the service's Save, and the form
 * closes through DoOk only when Save reports success.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;

using CarpaClient.Service;
using CarpaServer.Ini.Proxy;
using CarpaClient.Controls;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Ini
{
    public class IniAtypeEditAction : PageAction<IniAtypeEditForm, IniAtypeEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject pageParams = Form.PageParams;
            IHashObject params1 = Form.SaveData(true);
            // A total missing from the saved data counts as 0 and passes the check. The message
            // says an opening balance cannot be negative.
            UIUtils.CheckError( params1.GetValue<decimal>("total", 0) < 0, "期初不能录入负数");

            string ctypeid = pageParams.GetValue<string>("ctypeid");
            string typeid = pageParams.GetValue<string>("typeid");
            string mode = pageParams.GetValue<string>("mode");

            params1["ctypeid"] = ctypeid;
            params1["typeid"] = typeid;
            params1["mode"] = mode;

            Service.Save(params1, result => { if (result) Form.DoOk(); });
        }

        public IniAtypeEditAction(IniAtypeEditForm form)
            : base(form)
        {
        }

        public IniAtypeEditAction()
        {
        }

        protected override IniAtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<IniAtypeEditForm>("Ini/IniAtypeEdit.gaml");
        }
    }
}
