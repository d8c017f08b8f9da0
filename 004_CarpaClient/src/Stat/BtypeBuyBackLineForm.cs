/*
 * Binds the form's named controls to fields and passes its grid and button events to the
 * BtypeBuyBackLineAction held in base.Action.
 */
using SelneFen.Stat;
namespace CarpaClient.Stat
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class BtypeBuyBackLineForm : Form
	{
	internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
	protected override void InitializeAction() {
		this.startdate = this.GetControl<Label>("startdate");
		this.enddate = this.GetControl<Label>("enddate");
		this.grid = this.GetControl<XWGrid>("grid");
		var button1 = this.GetControl<Button>("__button1");
BtypeBuyBackLineAction action = (BtypeBuyBackLineAction)base.Action;
// Double-clicking a row and clicking the button below both go to doShowDetail, so either route
// reaches the same handler.
this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
button1.Click += new System.EventHandler(action.doShowDetail);
		}
	}
}
