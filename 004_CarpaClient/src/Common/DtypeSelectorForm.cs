/*
 * Looks up a filter box, a grid, two layer buttons, an add button, a spacer and two buttons named
 * __button1 and __button2. It then sends each event to a method of DtypeSelectorAction. The form
 * itself only connects controls to handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;

namespace CarpaClient.Common
{
	public class DtypeSelectorForm : Form 	{
		internal XWGrid grid;
		internal HSpacer HSpacerAdd;
		internal TextEdit filter;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		internal Button btnAdd;
		protected override void InitializeAction()
		{
			this.filter = base.GetControl<TextEdit>("filter");
			// __button1 and __button2 are kept only as locals, so nothing outside this method can
			// reach them later. Their click handlers stay attached.
			Button button1 = base.GetControl<Button>("__button1");
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
			this.btnAdd = base.GetControl<Button>("btnAdd");
			this.HSpacerAdd = base.GetControl<HSpacer>("HSpacerAdd");
			Button button2 = base.GetControl<Button>("__button2");
			var ac = (DtypeSelectorAction)this.Action;
			// Pressing Enter in the filter box and clicking __button1 both call doFilter, so its
			// signature has to fit both EventHandler<EnterPressEventArgs> and EventHandler.
			this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(ac.doFilter);
			button1.Click += new EventHandler(ac.doFilter);
			// Double-clicks reach doRowDblClick through the grid's NonNextLayerDoubleClick event
			// rather than a plain row double-click.
			this.grid.NonNextLayerDoubleClick += new EventHandler(ac.doRowDblClick);
			this.btnAdd.Click += new EventHandler(ac.doAddDtype);
			button2.Click += new EventHandler(ac.doBtnSelectClick);
		}
	}
}
