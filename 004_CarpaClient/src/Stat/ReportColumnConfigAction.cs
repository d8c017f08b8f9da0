/*
 * Lets the user choose which report columns to keep for the menu named in the page parameters. On
 * OK it rejects an empty choice, encodes every column with its on or off state, and sends the
 * result to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Stat.Proxy;


namespace CarpaClient.Stat
{
    public class ReportColumnConfigAction : PageAction<ReportColumnConfigForm, ReportColumnConfigServiceProxy>
    {
        public ReportColumnConfigAction(ReportColumnConfigForm form) : base(form)
        {
        }

        protected override ReportColumnConfigForm CreateForm()
        {
            return GamlReader.LoadForm<ReportColumnConfigForm>("Stat/ReportColumnConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.menuname.Value = PageParams.GetValue<string>("menuname");
        }

        public ReportColumnConfigAction()
        {
        }

        internal void doOK(object sender, EventArgs e)
        {
            // Relies on the fourth control of the form being the column CheckBoxList; the joined
            // selected values are empty only when nothing is checked.
            var temp = string.Join(",", (Form.Controls[3] as CheckBoxList).Value as object[]);
            if (string.IsNullOrEmpty(temp))
            {
                UIUtils.CheckError(true, "至少需要保留一列！");
            }
            IHashObject params1 = new HashObject();
            var checkList = Form.Controls[3] as CheckBoxList;
            string columnInfo = string.Empty;
            IList liatemp = (IList)checkList.DataSource;
            foreach (var item in checkList.Items)
            {
                int bol = item.IsSelected ? 1 : 0;
                // Every item is written in list order, checked or not, as flag=text: a checked A
                // and an unchecked B give ",1=A,0=B", and Substring(1) below turns this into
                // "1=A,0=B".
                columnInfo += ","+bol+"="+item.Text;
            }
            params1["menuname"] = Form.menuname.Value;
            params1["columninfo"] = columnInfo.Substring(1);

            // Saves the menu name and the encoded column list together.
            Service.SaveConfig(params1);
        }
    }
}
