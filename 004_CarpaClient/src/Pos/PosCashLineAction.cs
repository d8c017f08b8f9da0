/*
 * Backs a cash line query whose range is a date plus a time of day at each end. doStat requires
 * both dates and rejects a start moment later than the end moment before refreshing the grid.
 * doChangeTime rewrites whatever the user typed in a time box into a uniform time string.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Pos.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Pos
{
    public class PosCashLineAction:PageAction<PosCashLineForm,PosCashLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doStat(Object sender, EventArgs e) {
            if (Form.startdate.Value==null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！", () =>
                {
                    Form.startdate.Focus();
                });
                return;
            }
            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！", () =>
                {
                    Form.enddate.Focus();
                });
                return;
            }
            var queryData = Form.SaveData().Clone();
            // Date and time are joined with a space and parsed, so the comparison covers the time
            // of day. Example: the same date from 18:00:00 to 09:00:00 is rejected.
            if (Convert.ToDateTime(Form.startdate.Value.ToString() + " " + Form.startTime.Value.ToString()) > Convert.ToDateTime(Form.enddate.Value.ToString() + " " + Form.endTime.Value.ToString()))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期时间不能大于结束日期时间！", () =>
                {
                    Form.startdate.Focus();
                });
                return;
            }
            else
            {
            Form.grid.Pager.Refresh(queryData);
            }

        }
        internal void doChangeTime(Object sender, EventArgs e) {
            TextEdit textBox = (TextEdit) sender;
            // Only the box named startTime is treated as the start; any other box using this
            // handler gets the end-of-day fallback.
            textBox.Text = setChangeTime(textBox.Text, textBox.Name=="startTime");
        }
        private string setChangeTime(String time,bool isStart) {
            // Today's date is prepended only so that DateTime.TryParse can read the time. Text
            // that fails to parse becomes 00:00:00 for the start or 23:59:59 for the end, and
            // parsed text is rewritten in the current culture's long time format.
            string dateValue = DateTime.Now.ToString("yyyy-MM-dd") + " " + time;
            DateTime theTime;
            if (!DateTime.TryParse(dateValue, out theTime))
            {
                return (isStart ? "00:00:00" : "23:59:59");
            }
            return theTime.ToLongTimeString();
            
        }
		public PosCashLineAction(PosCashLineForm form)
            : base(form)
		{
		}

		public PosCashLineAction()
		{
		}

		protected override PosCashLineForm CreateForm()
		{
			return GamlReader.LoadForm<PosCashLineForm>("Pos/PosCashLine.gaml");
		}
    }
}
