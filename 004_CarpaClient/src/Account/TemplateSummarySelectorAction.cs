/*
 * Builds a template summary in one of two modes. In the first, the user checks rows in selectgrid;
 * each checked row's context is joined with "-" into context and its filedid with "," into
 * filedidlist. In the second, byseft is checked and the user types free text into context.
 * Switching modes stashes and restores the picked values in two fields, and doselectok closes the
 * dialog with DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
	public class TemplateSummarySelectorAction : PageAction<TemplateSummarySelectorForm, TemplateSummarySelectorServiceProxy>
	{
        /// <summary>
        /// filedidlist is cleared first. Free-text mode is preselected only when no summarytype is
        /// passed but a summary is. Any passed summary fills context in either mode.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.filedidlist.Value = "";
            if (PageParams.GetValue<string>("summarytype", "") == ""
                && PageParams.GetValue<string>("summary", "") != "")
            {
                Form.byseft.IsChecked = true;
                Form.byselect.IsChecked = false;
                Form.selectgrid.IsEnabled = false;
                Form.context.IsEnabled = true;
            }
            Form.context.Text = PageParams.GetValue<string>("summary", "");
        }

        /// <summary>
        /// Hold the picks that dotypechange saves on entering free-text mode and restores on
        /// leaving it.
        /// </summary>
        private string oldcontext = string.Empty;
        private string oldfiledidlist = string.Empty;

        /// <summary>
        /// Checking a row appends its context and filedid, starting fresh when context is empty.
        /// Unchecking removes every matching segment from both strings; for example, unchecking "B"
        /// turns "A-B-C" into "A-C".
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            if ((bool)e.Value)
            {
                if (Form.context.Text == "")
                {
                    Form.context.Text = row.GetValue<string>("context");
                    Form.filedidlist.Value = row.GetValue<string>("filedid");
                }
                else
                {
                    Form.context.Text = Form.context.Text + "-" +row.GetValue<string>("context");
                    Form.filedidlist.Value = Form.filedidlist.Value + "," + row.GetValue<string>("filedid");
                }
            }
            else
            {
                Form.context.Text = delSfromStr(row.GetValue<string>("context"), Form.context.Text, '-');
                Form.filedidlist.Value = delSfromStr(row.GetValue<string>("filedid"), Form.filedidlist.Value.ToString(),',');
            }
        }

        /// <summary>
        /// Splits oldstr on splits and rejoins every segment not equal to s with the same
        /// separator. Segments are compared whole, so removing "1" from "1,12" gives "12".
        /// </summary>
        private string delSfromStr(string s,string oldstr,char splits)
        {
            string result=string.Empty;
            string[] strs = oldstr.Split(splits);
            foreach (string str in strs)
            {
                if (str == s)
                    continue;
                else
                {
                    if (result == string.Empty)
                        result = str;
                    else
                        result += splits + str;
                }
            }
            return result;
        }

        public TemplateSummarySelectorAction(TemplateSummarySelectorForm form) : base(form) { }
        public TemplateSummarySelectorAction() { }

		protected override TemplateSummarySelectorForm CreateForm()
		{
            return GamlReader.LoadForm<TemplateSummarySelectorForm>("Account/TemplateSummarySelector.gaml");
		}

        /// <summary>
        /// Enables exactly one of selectgrid and context. Entering free-text mode saves the current
        /// picks and clears both fields. Leaving it puts the saved picks back, discarding any typed
        /// text.
        /// </summary>
        public void dotypechange(object sender, EventArgs e)
        {
            Form.selectgrid.IsEnabled = !Form.byseft.IsChecked;
            Form.context.IsEnabled = Form.byseft.IsChecked;
            if (Form.byseft.IsChecked)
            {
                oldcontext = Form.context.Text;
                oldfiledidlist = Form.filedidlist.Value.ToString();
                Form.context.Text = "";
                Form.filedidlist.Value = "";
            }
            else
            {
                Form.context.Text = oldcontext;
                Form.filedidlist.Value = oldfiledidlist;
            }
        }

        /// <summary>
        /// In free-text mode, filedidlist is set to 8 in place of any picked ids before DoOk.
        /// </summary>
        public void doselectok(object sender, EventArgs e)
        {
            if(Form.byseft.IsChecked)
                Form.filedidlist.Value = 8;
            Form.DoOk();
        }
    }
}
