/*
 * Binds the window's two labels, its grid, four of the grid's columns and four buttons, then
 * routes their events to HH_LendInputAction. The events handled are the form's Loaded event; row
 * double-click, row mouse-enter and cell begin-edit on MainGrid; Change and EnterPress on the
 * columns; and clicks on Add, Del and Cancel. Each event reaches a method of that action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Init {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class HH_LendInputForm : Form {
		internal Galbenia.Windows.Controls.Label TitleLabel;
		internal Galbenia.Windows.Controls.Label Btype;
		internal Galbenia.Windows.Controls.XWGrid MainGrid;
		internal GraspControls.GraspButton Add;
		internal GraspControls.GraspButton Del;
		internal GraspControls.GraspButton Cancel;
		internal Galbenia.Windows.Controls.CancelButton CancelB;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.TitleLabel = base.GetControl<Galbenia.Windows.Controls.Label>("TitleLabel");
			this.Btype = base.GetControl<Galbenia.Windows.Controls.Label>("Btype");
			this.MainGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("MainGrid");
			// The four columns are fetched by compound names that combine the grid name with the
			// column name. They are kept only as locals, so their handlers are attached here but
			// the columns cannot be reached through fields.
			Galbenia.Windows.Controls.TextColumn __MainGrid_textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍MainGrid卍textColumn1");
			Galbenia.Windows.Controls.TextColumn __MainGrid_textColumn2 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍MainGrid卍textColumn2");
			Galbenia.Windows.Controls.XWNumberColumn __MainGrid_xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn1");
			Galbenia.Windows.Controls.XWNumberColumn __MainGrid_xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍MainGrid卍xWNumberColumn2");
			this.Add = base.GetControl<GraspControls.GraspButton>("Add");
			this.Del = base.GetControl<GraspControls.GraspButton>("Del");
			this.Cancel = base.GetControl<GraspControls.GraspButton>("Cancel");
			this.CancelB = base.GetControl<Galbenia.Windows.Controls.CancelButton>("CancelB");
			HH_LendInputAction action = (HH_LendInputAction)this.Action;
			this.Loaded += action.DoFormLoaded;
			this.MainGrid.RowDoubleClick += action.DoRowDoubleClick;
			this.MainGrid.RowMouseEnter += action.DoRowMouseEnter;
			this.MainGrid.CellBeginEdit += action.DoCellBeginEdit;
			__MainGrid_textColumn1.Change += action.DoPUserCodeChanged;
			// Both text columns send Enter presses to the same OnEndterPress, while each has its
			// own Change handler.
			__MainGrid_textColumn1.EnterPress += action.OnEndterPress;
			__MainGrid_textColumn2.Change += action.DoPFullNameChanged;
			__MainGrid_textColumn2.EnterPress += action.OnEndterPress;
			// Both number columns share DoCostPriceChanged, so an edit in either column runs the
			// same code.
			__MainGrid_xWNumberColumn1.Change += action.DoCostPriceChanged;
			__MainGrid_xWNumberColumn2.Change += action.DoCostPriceChanged;
			this.Add.Click += action.DoAdd;
			this.Del.Click += action.DoDel;
			this.Cancel.Click += action.DoCancel;
		}
	}
}
