/*
 * Fetches the grid and a single button, then wires that button's Click to the input handler of
 * PosStockInventoryDetailAction. The grid is held in a field with no events attached here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Controls.Primitives;

namespace CarpaClient.QP.Pose
{
	public class PosStockInventoryDetailForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			PosStockInventoryDetailAction action = (PosStockInventoryDetailAction)Action;
			button1.Click += action.doInput;
		}
	}
}
