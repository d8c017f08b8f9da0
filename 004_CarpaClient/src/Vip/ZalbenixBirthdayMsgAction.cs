/*
 * Runs a query over a month-day range into a paged grid. The user picks a month and day for each
 * end. doStat turns each pair into an 'MM-dd' string, refuses a start after the end, and passes
 * both strings to the pager as startdate and enddate. The change handlers reset the matching day
 * list whenever they fire.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Selector;

namespace CarpaClient.Vip
{
	[Component]
	public class ZalbenixBirthdayMsgAction : PageAction<ZalbenixBirthdayMsgForm, CarpaServer.Vip.Proxy.ZalbenixBirthdayMsgServiceProxy>
	{
        public ZalbenixBirthdayMsgAction(ZalbenixBirthdayMsgForm form)
            : base(form)
        {
        }

        public ZalbenixBirthdayMsgAction()
        {
        }

        protected override ZalbenixBirthdayMsgForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixBirthdayMsgForm>("Vip/ZalbenixBirthdayMsg.gaml");
        }

        #region ----API----
        public override void Initialize()
        {
            base.Initialize();
            // All four lists start on their first entry.
            Form.meBeginDay.SelectedIndex = 0;
            Form.edBeginDay.SelectedIndex = 0;
            Form.meEndDay.SelectedIndex = 0;
            Form.edEndDay.SelectedIndex = 0;
        }
		#endregion

        #region ----Events----
        // 统计
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject form = Form.SaveData();

            // Padding makes text order match calendar order: month 3 day 7 becomes '03-07', which
            // sorts before '11-02', whereas unpadded '3-7' would sort after '11-2'.
            string targetBeginDay = form["BeginMonth"].ToString().PadLeft(2, '0')
                                  + "-"
                                  + form["BeginDay"].ToString().PadLeft(2, '0');
            string targetEndDay = form["EndMonth"].ToString().PadLeft(2, '0')
                                + "-"
                                + form["EndDay"].ToString().PadLeft(2, '0');

            // The two "MM-dd" strings are compared as text. A span that wraps past year
            // end, such as 12-20 to 01-10, is rejected instead of being split.
            if (string.CompareOrdinal(targetBeginDay,
                targetEndDay) > 0)
            {
                MessageBox.Show("开始月份日期不能大于截止月份日期！");
                return;
            }

            // The filter values sent are these month-day strings, not full dates.
            form["startdate"] = targetBeginDay;
            form["enddate"] = targetEndDay;

            // 查询
            Form.grid.Pager.Refresh(form);
        }
        #endregion

        #region ----inner Functions----
        /// <summary>
        /// Puts edBeginDay back on its first entry each time this fires, so a day left over from an
        /// earlier choice is not kept.
        /// </summary>
        internal void changeBeginDay(object sender, EventArgs e)
        {
            Form.edBeginDay.SelectedIndex = 0;
        }

        internal void changeEndDay(object sender, EventArgs e)
        {
            Form.edEndDay.SelectedIndex = 0;
        }
        #endregion
	}
}
