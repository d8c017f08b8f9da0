/*
 * Lets the user pick a month from a grid on a GAML-loaded form. doOk requires a selected row. It
 * copies the row's period and monthno into the form's period and monthno fields, then confirms the
 * form.
 */
using CarpaClient.Controls;
using System;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	/// <summary>
	/// 月列表Action
	/// </summary>
    public class MonthListAction : PageAction<MonthListForm,CarpaServer.Service.Proxy.MonthListServiceProxy>
    {
        public MonthListAction(MonthListForm form)
            : base(form)
        {
        }

        public MonthListAction()
        {
        }

        protected override MonthListForm CreateForm()
        {
            return GamlReader.LoadForm<MonthListForm>("Service/MonthList.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doOk(object sender, EventArgs e)
		{
            IHashObject rowdata = Form.grid.SelectedRowData;
            // CheckError stops here when no row is selected, so the reads below always have a row.
            UIUtils.CheckError(rowdata == null, "请选择一个月份");
            string period = rowdata.GetValue<string>("period", "");
            // Period 13 takes its value from the benqi field instead of the row. For example, a
            // row with period "13" and benqi 5 writes "5" into Form.period.
            if (period == "13")
            {
                period = Form.benqi.Value.ToString();
            }
            Form.period.Value = period; 
            Form.monthno.Value = rowdata.GetValue<string>("monthno", "");
            Form.DoOk();
		}



    }
}
