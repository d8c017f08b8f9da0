/*
 * Drives a personal inbox page loaded from a markup file. It sizes the mail grid to the host width
 * and opens a mail detail page as a modal action when a row is double-clicked. The grid's current
 * page is refreshed when that detail form raises Closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PersonalHomePage
{
	public class MyEmailAction : PageAction<MyEmailForm, CarpaServer.PersonalHomePage.Proxy.MyEmailServiceProxy>
	{
		public override void Initialize()
		{
			 base.Initialize();

			 Size size = UIUtils.ApplicationHostSize;

			 // Width tracks the host: a 1280-wide host gives a 1020-wide grid.
			 Form.oaMail.Width = size.Width  - 260;
		}

		public void DoMailRowDoubleClick(Object sender, EventArgs e)
		{
			var r = Form.oaMail.SelectedRowData;
			// With no selected row, nothing is opened.
			if (r == null)
				return;

			CarpaClient.NewOA.BBS_PersonalMailDetailAction act = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_PersonalMailDetailAction)) as CarpaClient.NewOA.BBS_PersonalMailDetailAction;

			// The detail page receives the row's id plus a fixed "inbox" return marker.
			act.PageParams["id"] = r["id"]; 
			act.PageParams["return"] = "inbox"; 

			act.ExecuteModal();
			act.Form.Closed += Form_Closed;
		}


		private void Form_Closed(object sender, EventArgs e)
		{
			this.Form.oaMail.Pager.RefreshPage();
		}

		#region 构造函数
		public MyEmailAction(MyEmailForm form)
			: base(form)
		{
		}


		public MyEmailAction()
		{
		}
		#endregion

		protected override MyEmailForm CreateForm()
		{
			return GamlReader.LoadForm<MyEmailForm>("PersonalHomePage/MyEmail.gaml");
		}
	}
}
