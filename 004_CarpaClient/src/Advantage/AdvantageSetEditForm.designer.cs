using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Advantage
{	
	public class AdvantageSetEditForm: Form
	{
		
		internal HiddenField ntype;
		
		internal HiddenField code;
		
		internal TextLabel stype;
		
		internal TextEdit bh;
		
		internal TextEdit mc;
		
		internal NumberEdit qx;
		
		internal TextEdit sm;
		
		internal NumberEdit sl1;
		
		internal NumberEdit sl2;
		
		internal NumberEdit sl3;
		
		internal NumberEdit je1;
		
		internal NumberEdit je2;
		
		internal NumberEdit je3;
		
		internal XWGrid grid;
		
		protected override void InitializeAction() {
			this.ntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
			this.code = base.GetControl<Galbenia.Windows.Controls.HiddenField>("code");
			this.stype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.bh = base.GetControl<Galbenia.Windows.Controls.TextEdit>("bh");
			this.mc = base.GetControl<Galbenia.Windows.Controls.TextEdit>("mc");
			this.qx = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("qx");
			this.sm = base.GetControl<Galbenia.Windows.Controls.TextEdit>("sm");
			this.sl1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("sl1");
			this.sl2 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("sl2");
			this.sl3 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("sl3");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.je1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("je1");
			this.je2 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("je2");
			this.je3 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("je3");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			AdvantageSetEditAction action = ((AdvantageSetEditAction)(base.Action));
			qx.Change += new System.EventHandler(action.doqx);
			__button1.Click += new System.EventHandler(action.doAdd);
			__button2.Click += new System.EventHandler(action.doAdd);
			__button3.Click += new System.EventHandler(action.doDelRowData);
		}
	}
}
