/*
 * Edits an upper and a lower warning limit for an item whose title comes in through the page
 * parameters. Initialize binds the form to PageParams and sets both fields to the quantity decimal
 * scale. DoConfirm parses and checks the two limits, copies the form's saved data back into
 * PageParams, and then completes the form with DoOk.
 */
using System;

namespace CarpaClient.Report.ReportPage
{
    using CarpaClient;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
using CarpaServer.Report.ReportPage.Proxy;

    public class SetWarnlimitAction : PageAction<SetWarnlimitForm, SetWarnlimitServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Title = ChangeTitle(this.PageParams.GetValue<string>("title"));
            this.Form.LableTitle.Text = this.PageParams.GetValue<string>("title");
            this.Form.WarnUp.DecimalScale = DitDefInfo.DitQty;
            this.Form.WarnDown.DecimalScale = DitDefInfo.DitQty;
            this.Form.DataSource = this.PageParams;
        }

        private string ChangeTitle(string title)
        {
            // The window title is cut to its first 20 characters, so a 25-character title shows
            // only characters 0 to 19. The label at 101 still shows the full text.
            if (title.ToCharArray().Length > 20)
                return title.Substring(0, 20);
            else
                return title;
        }

        internal void DoConfirm(object sender, EventArgs e)
        {
            // An empty or non-numeric field is reported with the range message.
            decimal upValue;
            decimal downValue;
            bool upParsed = decimal.TryParse(this.Form.WarnUp.Text, out upValue);
            bool downParsed = decimal.TryParse(this.Form.WarnDown.Text, out downValue);
            // A failed parse leaves the out value at zero, so bad input is caught by the parsed
            // flags at 124 and not by the values.
            decimal UpWarnlimit = FormatData.FormatQty(upValue);
            decimal DownWarnlimit = FormatData.FormatQty(downValue);
            UIUtils.CheckError(!upParsed || !downParsed || UpWarnlimit < 0 || DownWarnlimit < 0, "上下限的值都必须大于零或等于零");
            // Upper must be strictly above lower unless both are zero. So 10/3 passes, 3/10 and
            // 5/5 fail, 0/0 passes and 0/5 fails.
            UIUtils.CheckError(UpWarnlimit <= DownWarnlimit && (UpWarnlimit > 0 || DownWarnlimit > 0), "上限值必须高于下限值，请重试！");
            // PageParams is replaced before DoOk, so it holds the edited values once DoOk runs.
            this.PageParams = this.Form.SaveData();
            this.Form.DoOk();
        }

        public SetWarnlimitAction(SetWarnlimitForm form)
            : base(form)
        {
        }

        public SetWarnlimitAction()
        {
        }

        protected override SetWarnlimitForm CreateForm()
        {
            return GamlReader.LoadForm<SetWarnlimitForm>("Report/ReportPage/SetWarnlimit.gaml");
        }
    }
}
