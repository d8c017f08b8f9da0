/*
 * Runs the draw-bar page, whose one handler opens a monthly chart action on the grid's current
 * rows.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.SysUtils;

using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UGetDrawBarAction : PageAction<UGetDrawBarForm, UGetDrawBarServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doPicture(object sender, EventArgs e)
        {
            // The grid's DataSource reference is handed to the chart as its "griddata" page
            // parameter, and the chart is shown modally, so this handler waits until it closes.
            var list=this.Form.grid.DataSource;
            var actions = new UMonthCharAction();
            actions.PageParams["griddata"] = list;
            actions.ExecuteModal();
        }

		#region 工厂创建

		public UGetDrawBarAction(UGetDrawBarForm form) : base(form) { }

		public UGetDrawBarAction() { }

		protected override UGetDrawBarForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UGetDrawBarForm>("SaleSystem/UGetDrawBar.gaml");
		}
		#endregion
	}
}
