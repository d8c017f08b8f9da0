/*
 * Wires a price-tracking copy form to PriceTrackCopyAction. Two selector changes and three unnamed
 * buttons, fetched directly by layout name, each call their own handler.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.PriceInfo
{
	public class PriceTrackCopyForm : Form
	{
		internal XWSelectorEdit stype;
		internal XWSelectorEdit Btype;
		internal XWSelectorEdit stype1;
		internal XWGrid Grid;
		internal Label lab1;
		internal CheckBox IsCoverBtype;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.stype = this.GetControl<XWSelectorEdit>("stype");
			this.Btype = this.GetControl<XWSelectorEdit>("Btype");
			this.stype1 = this.GetControl<XWSelectorEdit>("stype1");
			this.Grid = this.GetControl<XWGrid>("Grid");
			this.lab1 = this.GetControl<Label>("lab1");
			this.IsCoverBtype = this.GetControl<CheckBox>("IsCoverBtype");

			// Only stype and Btype have change handlers; stype1, Grid, lab1 and IsCoverBtype are
			// looked up but raise nothing here.
			this.stype.Change += new EventHandler(((PriceTrackCopyAction)this.Action).onChangestype);
			this.Btype.Change += new EventHandler(((PriceTrackCopyAction)this.Action).onChangeBtype);
			// __button1 to __button3 have no fields, so their layout names must match these
			// strings exactly.
			this.GetControl<Button>("__button1").Click += new EventHandler(((PriceTrackCopyAction)this.Action).doNewbtype);
			this.GetControl<Button>("__button2").Click += new EventHandler(((PriceTrackCopyAction)this.Action).doDeletebtype);
			this.GetControl<Button>("__button3").Click += new EventHandler(((PriceTrackCopyAction)this.Action).doCopy);
		}
		#endregion
	}
}
