using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Filter screen for checking fixed assets. By default the date range runs from the first day
    /// of the month to the current date.
    /// </summary>
    public class AssetsCheckAction : ReportBasePager<AssetsCheckForm, AssetsCheckServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // The status radio buttons are turned into codes: all = 0, wait = 1, checked = 2,
            // handled = 3. If none is checked, status is left unset.
            IHashObject tmpMehod = this.Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (this.Form.all.IsChecked) tmpMehod["status"] = 0;
            else if (this.Form.wait.IsChecked) tmpMehod["status"] = 1;
            else if (this.Form.check.IsChecked) tmpMehod["status"] = 2;
            else if (this.Form.handle.IsChecked) tmpMehod["status"] = 3;

            // When called as a condition dialog ("notre" = 1), these conditions, status included,
            // become the form's data and the form closes with Ok, so the caller reads them from
            // it. Otherwise a new check list screen opens with these conditions.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DataSource = tmpMehod;
                this.Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjFty.New<AssetsCheckListAction>(), tmpMehod, this.Form);
        }

        public AssetsCheckAction(AssetsCheckForm form)
            : base(form)
        {

        }
        public AssetsCheckAction()
        {

        }

        protected override AssetsCheckForm CreateForm()
        {
            var p = GamlReader.LoadForm<AssetsCheckForm>("Base/AssetsCheck.gaml");
            return p;
        }
    }
}
