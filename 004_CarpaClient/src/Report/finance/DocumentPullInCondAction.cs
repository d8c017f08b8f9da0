/*
 * Collects query criteria in a dialog: a date range preset to the current period, a pull-in type,
 * and Vtype and Btype filters that only the first type allows. On OK, the form's saved fields plus
 * the formatted dates and the type index are left in the public result field.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class DocumentPullInCondAction : PageAction<DocumentPullInCondForm, DocumentPullInCondServiceProxy>
    {

        #region 构造

        public DocumentPullInCondAction(DocumentPullInCondForm form) : base(form) { }

        public DocumentPullInCondAction() { }

        #region PageAction 成员

        protected override DocumentPullInCondForm CreateForm()
        {
            return GamlReader.LoadForm<DocumentPullInCondForm>("Report/finance/DocumentPullInCond.gaml");
        }

        #endregion

        #endregion

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            ReportCommon.SetPeriodDate(Form.BeginDate,Form.EndDate);
            Form.PullInType.Change += new EventHandler(DoPullInTypeChange);
        }

        #endregion

        #region 事件
        /// <summary>
        /// Index 0 enables Vtype and Btype. Any other index disables them and clears both text and
        /// value, so no earlier selection remains in them.
        /// </summary>
        private void DoPullInTypeChange(object sender, EventArgs e)
        {
            if (this.Form.PullInType.SelectedIndex == 0)
            {
                this.Form.Vtype.IsEnabled = true;
                this.Form.Btype.IsEnabled = true;
            }
            else
            {
                this.Form.Vtype.IsEnabled = false;
                this.Form.Btype.IsEnabled = false;
                this.Form.Vtype.Text = string.Empty;
                this.Form.Vtype.Value = string.Empty;
                this.Form.Btype.Text = string.Empty;
                this.Form.Btype.Value = string.Empty;
            }
        }
        #endregion

        #region 其它事件

        public IHashObject result = new HashObject();
        /// <summary>
        /// CheckError stops OK when the start date is after the end date. Dates are stored as
        /// culture-formatted short date strings and PullInType as its index; result is replaced on
        /// every OK.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date, "开始日期不能大于结束日期！");
            result = Form.SaveData();
            result["StartDate"] = Convert.ToDateTime(Form.BeginDate.Date).ToShortDateString();
            result["EndDate"] = Convert.ToDateTime(Form.EndDate.Date).ToShortDateString();
            result["PullInType"] = this.Form.PullInType.SelectedIndex;
            Form.DoOk();
        }
        #endregion
    }
}
