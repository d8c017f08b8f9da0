/*
 * Collects the conditions for a day report over a range of ftype entries. Initialize hides the
 * begin/end ftype rows unless the page parameter cMode is "D", sets both dates to the login date
 * and sets the level range to its full span. DoOK checks date order, ftype code order and level
 * order, then copies the form values into the public result hash and calls Form.DoOk.
 * OnEndLevelClick locks the level range to its full span while the EndLevel checkbox is checked.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient;


namespace CarpaClient.Report.finance
{
    public class AccountFtypeDayReportCondAction : PageAction<AccountFtypeDayReportCondForm, CarpaServer.Report.finance.Proxy.AccountFtypeDayReportCondServiceProxy>
    {
        /// <summary>
        /// Public output of the dialog, filled by DoOK just before Form.DoOk with the keys
        /// begindate, enddate, sftypeid, eftypeid, sleveal, eleveal, ischarged and isbalance.
        /// </summary>
        public IHashObject result = new HashObject();
        public AccountFtypeDayReportCondAction(AccountFtypeDayReportCondForm form)
            : base(form)
        {
        }

        public AccountFtypeDayReportCondAction()
        {
        }

        protected override AccountFtypeDayReportCondForm CreateForm()
        {
            return GamlReader.LoadForm<AccountFtypeDayReportCondForm>("Report/finance/AccountFtypeDayReportCond.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Any cMode other than "D" hides both ftype range rows and their spacers.
            if (base.PageParams.GetValue<string>("cMode") != "D")
            {
                Form.BeginFtypePanel.IsVisible = false;
                Form.BeginFtypeVSpacer.IsVisible = false;

                Form.EndFtypePanel.IsVisible = false;
                Form.EndFtypeVSpacer.IsVisible = false;
            }


            Form.BeginDate.Text = UserInfo.LoginDate;
            Form.EndDate.Text = UserInfo.LoginDate;
            // Choosing the last item makes the default level range end at the deepest level, e.g.
            // with five levels the index becomes 4.
            Form.EndTypeLevel.SelectedIndex = Form.EndTypeLevel.Items.Count - 1;
        }

        internal void DoOK(object sender, System.EventArgs e)
        {
            DateTime? d = Form.BeginDate.Date;
            DateTime? d1 = Form.EndDate.Date;

            // Date order is checked only when both dates have a value.
            if (d != null && d1 != null && d.Value > d1.Value)
            {
                Form.BeginDate.Focus(true);
                UIUtils.CheckError(true, "开始日期不能大于结束日期");
            }

            string sBeginfid = Form.BeginFtype.Value.ToString();
            string sEndfid = Form.EndFtype.Value.ToString();

            // Ftypes are ordered by their cached fusercode, not by id, and only when both ends are
            // chosen; e.g. codes "1002" and "1001" compare as 1 and raise the error.
            if (!string.IsNullOrEmpty(sBeginfid) && !string.IsNullOrEmpty(sEndfid))
            {
                UIUtils.CheckError(
                    string.Compare(
                      AppUtilsClient.GetbaseInfoCach("ftype", sBeginfid).GetValue<string>("fusercode"),
                      AppUtilsClient.GetbaseInfoCach("ftype", sEndfid).GetValue<string>("fusercode")) == 1, "开始科目不能大于结束科目！");
            }
            // Levels are compared by list position, not by their text.
            UIUtils.CheckError(Form.BeginTypeLevel.SelectedIndex > Form.EndTypeLevel.SelectedIndex, "开始级次不能大于结束级次！");


            result["begindate"] = Form.BeginDate.Text;
            result["enddate"] = Form.EndDate.Text;
            result["sftypeid"] = Form.BeginFtype.Value.ToString();
            result["eftypeid"] = Form.EndFtype.Value.ToString();
            result["sleveal"] = Form.BeginTypeLevel.Text;
            result["eleveal"] = Form.EndTypeLevel.Text;
            // ischarged is inverted (checked gives 0, unchecked 1), while isbalance maps checked
            // to 1.
            result["ischarged"] = Form.Charged.IsChecked ? 0 : 1;
            result["isbalance"] = Form.Balance.IsChecked ? 1 : 0;
            Form.DoOk();
        }

        internal void OnEndLevelClick(object sender, System.EventArgs e)
        {
            // When checked, the levels are reset to first and last and then disabled, so the level
            // check in DoOK cannot fail; unchecking re-enables them but keeps the current
            // selections.
            if (Form.FindControl<Galbenia.Windows.Controls.CheckBox>("EndLevel").IsChecked)
            {
                Form.BeginTypeLevel.SelectedIndex = 0;
                Form.EndTypeLevel.SelectedIndex = Form.EndTypeLevel.Items.Count - 1;
                Form.BeginTypeLevel.IsEnabled = false;
                Form.EndTypeLevel.IsEnabled = false;
            }
            else 
            {
                Form.BeginTypeLevel.IsEnabled = true;
                Form.EndTypeLevel.IsEnabled = true;
            }

        }



    }
}
