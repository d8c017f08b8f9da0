/*
 * Backs a paged report form loaded from Account/CashBankBaseLine.gaml. Export and print are
 * allowed according to two Limit flags. Hovering over a row shows a tip, and double-clicking a row
 * opens CashBankDetailBaseAction for that row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;


namespace CarpaClient.Account
{
	public class CashBankBaseLineAction : ReportBasePager<CashBankBaseLineForm, CashBankBaseLineServiceProxy>
	{
		#region Initialize

        public override void Initialize()
        {
            base.Initialize();
            this.Form.stype.IsVisible = SysData.IfSType;
        }

		#region 权限控制
		public override bool ExportLimit()
		{
			return Limit.LIMIT_CASH_BANK_SEARCH_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_CASH_BANK_SEARCH_PRINT;
		}
		#endregion

		//当鼠标从一行移动到另一行的时候触发
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			// A new traveler is built for every mouse-enter event, so no tip state carries over
			// from one row to the next.
			SetTipLineTraveler traveler = new SetTipLineTraveler();
			traveler.Set(sender, e);
		}

		/// <summary>
		/// 双击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowDetail(object sender, EventArgs e)
		{
            IHashObject hashRow = this.Form.grid.SelectedRowData;
			// With no row selected, the double-click does nothing. DetailTwoTraveler receives the
			// whole grid rather than the row, together with the key field names parid and typeid.
			if (hashRow == null)
				return;

			new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(CashBankDetailBaseAction)));
		}

		#endregion

		#region Initialize

		public CashBankBaseLineAction(CashBankBaseLineForm form)
			: base(form)
		{
		}

		public CashBankBaseLineAction()
		{
		}

		protected override CashBankBaseLineForm CreateForm()
		{
            return GamlReader.LoadForm<CashBankBaseLineForm>("Account/CashBankBaseLine.gaml");
		}
		#endregion
	}
}
