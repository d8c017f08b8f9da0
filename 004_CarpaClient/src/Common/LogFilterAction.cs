using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    /// <summary>
    /// Filter of the operation log (menu LIMIT_EVENTLOG): its confirm opens the log with the
    /// filter's values, as DeleteLogFilterAction opens the log of deleted bills.
    /// </summary>
    public class LogFilterAction : ReportBasePager<LogFilterForm, LogFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var para = Form.SaveData();
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(LogAction)), para, Form);
        }

        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            var sel = (SelectorEdit)sender;
            // Unchanged text is a value already chosen.
            if (sel.Text != "" && !sel.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string fullname = sel.Text;
            if (fullname != "")
            {
                var ret = Service.Search("employee", fullname, "34");
                if (null != ret && ret["typeid"].ToString() != "")
                {
                    sel.Value = ret["typeid"].ToString();
                    sel.Text = ret["fullname"].ToString();
                    Form.DataController.SetValue(sel.DataField, ret["typeid"]);
                    e.Cancel = true;
                }
            }
        }

        public LogFilterAction(LogFilterForm form) : base(form)
        {
        }

        public LogFilterAction()
        {
        }

        protected override LogFilterForm CreateForm()
        {
            return GamlReader.LoadForm<LogFilterForm>("Common/LogFilter.gaml");
        }
    }
}
