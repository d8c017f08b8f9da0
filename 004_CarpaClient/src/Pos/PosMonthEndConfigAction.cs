using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 设置结账时间: the POS terminal's month-end settings (end date and end time per row), opened
    /// by PosInfoEditAction.OnMonthEndConfig with the settings it holds ("configes", its hidden
    /// MonthEndConfig); OK hands the rows back to that field.
    /// </summary>
    public class PosMonthEndConfigAction : PageAction<PosMonthEndConfigForm, PosMonthEndConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The settings travel as the grid's rows (the list this page's OK hands back).
            IList configes = PageParams.GetValue<IList>("configes");
            if (configes != null)
                Form.Grid.DataSource = configes;
        }

        /// <summary>An end date keeps its date alone: the time of day is the end time column's.</summary>
        internal void OnEndDateChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value is DateTime)
                e.Value = ((DateTime)e.Value).Date;
        }

        /// <summary>The end date is shown as a date (yyyy-MM-dd), without a time of day.</summary>
        internal void OnEndDateDisplay(object sender, ColumnGetDisplayTextEventArgs e)
        {
            DateTime date;
            if (e.Value is DateTime)
                e.Text = ((DateTime)e.Value).ToString("yyyy-MM-dd");
            else if (e.Value != null && DateTime.TryParse(e.Value.ToString(), out date))
                e.Text = date.ToString("yyyy-MM-dd");
        }

        /// <summary>An end time is kept as the text typed, without surrounding blanks.</summary>
        internal void OnEndTimeChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value is string)
                e.Value = ((string)e.Value).Trim();
        }

        /// <summary>Hands the rows to the POS form's MonthEndConfig and closes with OK.</summary>
        internal void OnConfirm(object sender, EventArgs e)
        {
            Form.Grid.EndEdit();
            HiddenField config = Form.ParentForm == null ? null : Form.ParentForm.FindControl<HiddenField>("MonthEndConfig");
            if (config != null)
                config.Value = Form.Grid.SaveData();
            Form.DoOk();
        }
    }
}
