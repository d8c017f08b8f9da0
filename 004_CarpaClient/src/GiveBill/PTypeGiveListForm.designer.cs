using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.GiveBill
{	
	public class PTypeGiveListForm: Form
	{
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		protected override void InitializeAction() {
			this.startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			PTypeGiveListAction action = ((PTypeGiveListAction)(base.Action));
			grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			__button1.Click += new System.EventHandler(action.doInput);
			__button2.Click += new System.EventHandler(action.doShowDetail);
			__button3.Click += new System.EventHandler(action.doShowLine);
		}
	}
}
