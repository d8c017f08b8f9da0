/*
 * Shows the automatic alert settings as a grid of check boxes. Each change to a row sends that
 * row's power and autonotice values to the server at once. A flag records that something changed,
 * and when the form closes it is used to tell the user that the new settings apply only after
 * logging in again.
 */
using Galbenia.Windows.Common;
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System.Windows.Controls;
    using Carpa.Net;
    using CarpaServer.Service.Proxy;


    public class AutoNoticeSettingAction : PageAction<AutoNoticeSettingForm, AutoNoticeSettingServiceProxy>
    {
        private bool isModify = false;//更改过自动报警配置

        #region 构造

        public AutoNoticeSettingAction(AutoNoticeSettingForm form) : base(form)
        {
        }

        public AutoNoticeSettingAction()
        {
        }

        protected override AutoNoticeSettingForm CreateForm()
        {
            return GamlReader.LoadForm<AutoNoticeSettingForm>("Service/AutoNoticeSetting.gaml");
        }

        #endregion

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void OnCheckBoxChanged(object sender, ColumnChangeEventArgs e)
        {
            isModify = true;
            // The callback is empty, so the client does not check whether the server saved the
            // change.
            var RowData = e.RowData as HashObject;
            int power = RowData.GetValue<int>("power");
            int autonotice = RowData.GetValue<int>("autonotice");
            string powername = RowData.GetValue<string>("powername");

            Service.ChangeAutoNoticeConfig(power, autonotice, delegate
            {
            });

        }

        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Rows with no data cannot be edited, so no checkbox change can be raised without a
            // power value.
            if (e.RowData == null) e.Cancel = true;
        }


        internal void onFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(isModify)
            MessageBox.Show("您已更改自动报警配置，重新登陆后生效!");
        }
    }
}
