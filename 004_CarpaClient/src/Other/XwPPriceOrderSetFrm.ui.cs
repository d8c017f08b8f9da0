/*
 * Wires three parallel control groups to XwPPriceOrderSetFrmAction. Each group has a main grid
 * (Ggrid, Sgrid, Rgrid), up, down, add and delete buttons, and a second grid (GRgrid, SRgrid,
 * RRgrid). This class only fetches controls by name and subscribes handlers, so all moving, adding
 * and deleting happens in the action. The form therefore depends on the action exposing every Do
 * method named below. Return, save and a cancel button complete the wiring, and the PageControl
 * field gets no handler here.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Other {
    public class XwPPriceOrderSetFrmForm : Form {
		internal PageControl tab;
		internal GraspGrid Ggrid;
		internal GraspButton btnGUp;
		internal GraspButton btnGDown;
		internal GraspButton btnGAdd;
		internal GraspButton btnGdelete;
		internal GraspGrid GRgrid;
		internal GraspGrid Sgrid;
		internal GraspButton btnSUp;
		internal GraspButton btnSDown;
		internal GraspButton btnSAdd;
		internal GraspButton btnSDelete;
		internal GraspGrid SRgrid;
		internal GraspGrid Rgrid;
		internal GraspButton btnRUp;
		internal GraspButton btnRDown;
		internal GraspButton btnRAdd;
		internal GraspButton btnRDelete;
		internal GraspGrid RRgrid;
		internal GraspButton btnReturn;
		internal GraspButton btnSave;
		/// <summary>
		/// All lookups finish before the cast and the subscriptions, because each += dereferences a
		/// field filled in the lines above it.
		/// </summary>
		protected override void InitializeAction() {
			this.tab = base.GetControl<PageControl>("tab");
			this.Ggrid = base.GetControl<GraspGrid>("Ggrid");
			this.btnGUp = base.GetControl<GraspButton>("btnGUp");
			this.btnGDown = base.GetControl<GraspButton>("btnGDown");
			this.btnGAdd = base.GetControl<GraspButton>("btnGAdd");
			this.btnGdelete = base.GetControl<GraspButton>("btnGdelete");
			this.GRgrid = base.GetControl<GraspGrid>("GRgrid");
			this.Sgrid = base.GetControl<GraspGrid>("Sgrid");
			this.btnSUp = base.GetControl<GraspButton>("btnSUp");
			this.btnSDown = base.GetControl<GraspButton>("btnSDown");
			this.btnSAdd = base.GetControl<GraspButton>("btnSAdd");
			this.btnSDelete = base.GetControl<GraspButton>("btnSDelete");
			this.SRgrid = base.GetControl<GraspGrid>("SRgrid");
			this.Rgrid = base.GetControl<GraspGrid>("Rgrid");
			this.btnRUp = base.GetControl<GraspButton>("btnRUp");
			this.btnRDown = base.GetControl<GraspButton>("btnRDown");
			this.btnRAdd = base.GetControl<GraspButton>("btnRAdd");
			this.btnRDelete = base.GetControl<GraspButton>("btnRDelete");
			this.RRgrid = base.GetControl<GraspGrid>("RRgrid");
			this.btnReturn = base.GetControl<GraspButton>("btnReturn");
			this.btnSave = base.GetControl<GraspButton>("btnSave");
			// The cancel button is kept in a local rather than a field, so no other member of this
			// class can reach it.
			GraspCancelButton __graspCancelButton1 = base.GetControl<GraspCancelButton>("__graspCancelButton1");
			XwPPriceOrderSetFrmAction action = (XwPPriceOrderSetFrmAction)this.Action;
			// Double-clicking a Ggrid row runs the same handler as btnGdelete. The S and R groups
			// repeat this for their own grids, so changing a delete handler changes both its
			// button and its grid gesture.
			this.Ggrid.RowDoubleClick += new EventHandler(action.DoGdelete);
			this.btnGUp.Click += new EventHandler(action.DoGup);
			this.btnGDown.Click += new EventHandler(action.DoGdown);
			this.btnGAdd.Click += new EventHandler(action.DoGAdd);
			this.btnGdelete.Click += new EventHandler(action.DoGdelete);
			// Double-clicking a GRgrid row shares DoGAdd with btnGAdd, so adding from the second
			// grid and adding from the button follow one path.
			this.GRgrid.RowDoubleClick += new EventHandler(action.DoGAdd);
			this.Sgrid.RowDoubleClick += new EventHandler(action.DoSdelete);
			this.btnSUp.Click += new EventHandler(action.DoSUp);
			this.btnSDown.Click += new EventHandler(action.DoSDown);
			this.btnSAdd.Click += new EventHandler(action.DoSAdd);
			this.btnSDelete.Click += new EventHandler(action.DoSdelete);
			this.SRgrid.RowDoubleClick += new EventHandler(action.DoSAdd);
			this.Rgrid.RowDoubleClick += new EventHandler(action.DoRdelete);
			this.btnRUp.Click += new EventHandler(action.DoRUp);
			this.btnRDown.Click += new EventHandler(action.DoRDown);
			this.btnRAdd.Click += new EventHandler(action.DoRAdd);
			this.btnRDelete.Click += new EventHandler(action.DoRdelete);
			this.RRgrid.RowDoubleClick += new EventHandler(action.DoRAdd);
			// Return and cancel go to separate handlers, DoReturn and DoClose, so the two ways out
			// of the form can behave differently.
			this.btnReturn.Click += new EventHandler(action.DoReturn);
			this.btnSave.Click += new EventHandler(action.DoSave);
			__graspCancelButton1.Click += new EventHandler(action.DoClose);
		}
	}
}
