/*
 * Runs the day report page: doStat checks that both dates are set and in order before it refreshes
 * the grid pager with the form's saved data.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
	public class UJYDayReportAction : PageAction<UJYDayReportForm, UJYDayReportServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in order (start set, end set, start not after end), and the first failure
            // shows its message and stops; equal start and end dates pass.
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else
                if (this.Form.enddate.Value == null)
                {
                    MessageBox.Show("请正确设置结束日期！");
                }
                else
                    if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
                    {
                        MessageBox.Show("开始日期不能大于结束日期！");
                    }
                    else { 
                    // The form's current data becomes the pager's query parameters for the reload.
                    IHashObject pars = this.Form.SaveData();

                    this.Form.grid.Pager.Refresh(pars);
                    }
        }

		#region 工厂创建

		public UJYDayReportAction(UJYDayReportForm form) : base(form) { }

		public UJYDayReportAction() { }

		protected override UJYDayReportForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UJYDayReportForm>("SaleSystem/UJYDayReport.gaml");
		}
		#endregion
	}
}
