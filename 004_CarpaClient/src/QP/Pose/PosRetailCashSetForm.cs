/*
 * Looks up the grid and four buttons by name and subscribes the PosRetailCashSetAction's handlers
 * to two grid row events and to the add, modify, delete and input buttons. Only the grid and
 * btnAdd are kept in fields. The other three buttons are locals and stay reachable only through
 * their subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.QP.Pose
{
	public class PosRetailCashSetForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnAdd;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
			PosRetailCashSetAction action = (PosRetailCashSetAction)Action;
			grid.RowMouseEnter += action.doRowMouseEnter;
			grid.RowDoubleClick += action.doRowDoubleClick;
			btnAdd.Click += action.doAdd;
			button1.Click += action.doModify;
			button2.Click += action.doDelete;
			// Each += adds a subscription, so running InitializeAction a second time would make
			// every handler run twice per event.
			button3.Click += action.doInput;
		}
	}
}
