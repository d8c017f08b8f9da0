/*
 * Hosts the borrow/lend edit form: CreateForm loads its layout from a GAML file, and the confirm
 * handler hands control to the form's own OK handling.
 */
using System;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaClient.Plug;


namespace CarpaClient.LendBorrow
{
	public class BorrowLendEditAction : PageAction<BorrowLendEditForm, CarpaServer.LendBorrow.Proxy.BorrowLendEditServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}
		

		public void doConfirm(object sender, EventArgs e) {
			// Confirmation is delegated entirely to the form, so any OK logic lives there rather
			// than in this action.
			this.Form.DoOk();
		}
		
		#region override pageaction
		
		public BorrowLendEditAction(BorrowLendEditForm form) : base(form)
		{
		}

		public BorrowLendEditAction()
		{
		}

		protected override BorrowLendEditForm CreateForm()
		{
			return GamlReader.LoadForm<BorrowLendEditForm>("LendBorrow/BorrowLendEdit.gaml");
		}
		
		#endregion
	}
}
