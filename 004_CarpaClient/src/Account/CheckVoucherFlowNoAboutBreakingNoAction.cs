/*
 * Checks the voucher numbering of one fiscal period for gaps and leads on to renumbering it.
 * Choosing a year or branch asks the server for that year's valid period range and refills the
 * period list, preselecting the period the server returns. Confirm sends the form data with the
 * year and period, then swaps the first panel for a result grid. Adjust opens the renumbering page
 * with the same year, period and voucher group, then closes this dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 凭证字断号检查。
    /// </summary>
    public class CheckVoucherFlowNoAboutBreakingNoAction : PageAction<CheckVoucherFlowNoAboutBreakingNoForm, CheckVoucherFlowNoAboutBreakingNoServiceProxy>
    {
        /// <summary>
        /// 初始化方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The branch picker is shown only when the system uses branches.
            Form.Stype.IsVisible = SysData.IfSType;

            // Fills the period list for the initially selected year.
            this.FperiodChange();
        }

        /// <summary>
        /// 重新获取登陆期间。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void DoChangeStype(object sender, EventArgs e)
        {
            this.FperiodChange();
        }

        /// <summary>
        /// 会计年改变。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void doFyearChange(object sender, EventArgs e)
        {
            this.FperiodChange();
        }

        /// <summary>
        /// 判断会计期间是否合法。
        /// </summary>
        private void FperiodChange()
        {
            // Without a year there is no range to ask for, so the list is left unchanged.
            if (Form.year.Value == null)
                return;
            IHashObject obj = new HashObject();
            obj["etypeid"] = UserInfo.UserID;
            obj["stypeid"] = Form.Stype.Value;
            obj["type"] = 1;
            obj["fyear"] = Form.year.Value;
            //获得会计期间，并显示。
            int minfperiod = 0;
            int maxfperiod = 0;
            ListItem li;
            // The server returns the smallest and largest valid period and the period to
            // preselect.
            IHashObject data = Service.GetFyearOrFperiod(obj);
            minfperiod = data.GetValue<int>("minfperiod");
            maxfperiod = data.GetValue<int>("maxfperiod");
            Form.dropFrom.DataSource = null;
            // One list item per period, from minfperiod to maxfperiod inclusive, with the number
            // as both value and text.
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                li = new ListItem();
                li.Value = i;
                li.Text = i.ToString();
                Form.dropFrom.Items.Add(li);
            }
            // The list starts at minfperiod, so the index is the offset from it. Example: range
            // 1–12 with fperiod 5 gives items 1..12 and index 4.
            int index = data.GetValue<int>("fperiod") - minfperiod;
            Form.dropFrom.SelectedIndex = index;
        }

        /// <summary>
        /// 检查是否断号。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            obj["fyear"] = Form.year.Value;
            obj["fperiod"] = Form.dropFrom.Value;
            Service.CheckVoucherFlowNoAboutBreakingNo(obj, delegate(IList result)
            {
                // After the check, the input panel and Confirm button give way to the result grid
                // and the Adjust button.
                Form.firstPanel.IsVisible = false;
                Form.Confirm.IsVisible = false;
                Form.secondPanel.IsVisible = true;
                Form.Adjust.IsVisible = true;
                Form.grid.DataSource = result;
                // A first row whose result is the no-gap message, or that has no result, leaves
                // nothing to renumber, so Adjust is disabled.
                if ((result[0] as IHashObject).GetValue<string>("result", "没有检查到断号") == "没有检查到断号")
                    Form.Adjust.IsEnabled = false;   
            });
        }

        /// <summary>
        /// 重整凭证字断号。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void doAdjust(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            data["fyear"] = Form.year.Value;
            data["fperiod"] = Form.dropFrom.Value;
            // The voucher group's display name is passed along so the renumbering page can show
            // it.
            data["vgidfullname"] = Form.edGroup.Text;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AdjustVoucherBreakingNoAction));
            action.PageParams = data;
            action.ExecuteMDI();

            // Closes this dialog once the renumbering page has been opened.
            Form.DoOk();
        }
        public CheckVoucherFlowNoAboutBreakingNoAction(CheckVoucherFlowNoAboutBreakingNoForm form)
            : base(form) { }
        public CheckVoucherFlowNoAboutBreakingNoAction() { }
        /// <summary>
        /// 载入表单。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override CheckVoucherFlowNoAboutBreakingNoForm CreateForm()
        {
            return GamlReader.LoadForm<CheckVoucherFlowNoAboutBreakingNoForm>("Account/CheckVoucherFlowNoAboutBreakingNo.gaml");
        }

    }
}
