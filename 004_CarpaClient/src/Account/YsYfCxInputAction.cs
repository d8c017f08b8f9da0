/*
 * Sets up the input page for a report query. Initialize sets the start date to the month's first
 * day and the end date to the current date, and shows the stype panel per SysData.IfSType.
 * doConfirm collects the form data and adds ShowZero and showbtypezero as "1" or "0" from their
 * checkboxes. When UserConfig.saveinput is set, it also registers the default scheme.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using CarpaClient.Account;

using CarpaClient.Plug;
namespace CarpaClient.Account
{
    public class YsYfCxInputAction : ReportBasePager<YsYfCxInputForm, YsYfCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject dataobj = Form.SaveData(false,true);
            if (Form.ShowZero.IsChecked)
                dataobj["ShowZero"] = "1";
            else
                dataobj["ShowZero"] = "0";
            if (Form.ShowBtypeZero.IsChecked)
                dataobj["showbtypezero"] = "1";
            else
                dataobj["showbtypezero"] = "0";
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // Unless the notre page parameter is 1, the collected data goes to YsYfCxListAction
            // through doExecuteMdiClose. With notre equal to 1, the form just closes with DoOk.
            if (!base.PageParams.GetValue<int>("notre").Equals(1))
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(YsYfCxListAction)), dataobj, Form);
            else
                Form.DoOk();
        }

        #region 构造方法
        public YsYfCxInputAction(YsYfCxInputForm form)
            : base(form)
        {

        }
        public YsYfCxInputAction()
        {

        }
        #endregion


        // 创建Form
        protected override YsYfCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<YsYfCxInputForm>("Account/YsYfCxInput.gaml");
        }


    }
}
