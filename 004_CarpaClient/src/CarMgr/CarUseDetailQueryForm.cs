/*
 * Binds the car use detail query form's labels, grid and button to typed fields and sends grid
 * double-clicks and btnOriginal clicks to its CarUseDetailQueryAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.CarMgr
{
	public class CarUseDetailQueryForm : Form
	{
		protected override void InitializeAction() {
			DJDate = GetControl<TextLabel>("DJDate");
			Date = GetControl<TextLabel>("Date");
			grid = GetControl<XWGrid>("grid");
			btnOriginal = GetControl<Button>("btnOriginal");

			// Action must be a CarUseDetailQueryAction, or this cast throws InvalidCastException;
			// DJDate and Date get no handler.
			CarUseDetailQueryAction action = (CarUseDetailQueryAction)Action;
			grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
			btnOriginal.Click += new EventHandler(action.doShowBill);
		}
		
		#region   Designer Controls Member Variable 
		/// <summary>
		/// 控件grid
		/// </summary>
		internal XWGrid grid;
		/// <summary>
		/// 控件btnOriginal
		/// </summary>
		internal Button btnOriginal;
		/// <summary>
		/// 控件Date
		/// </summary>
		internal TextLabel Date;
		/// <summary>
		/// 控件DJDate
		/// </summary>
		internal TextLabel DJDate;
		#endregion  Designer Controls Member Variable 
	}
}
