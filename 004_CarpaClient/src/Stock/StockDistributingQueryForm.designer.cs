using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Stock {
    public class StockDistributingQueryForm: Galbenia.Windows.Controls.Form {
		protected override void InitializeAction() {
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.txtGoodsNumber = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtGoodsNumber");
			this.txtSerial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSerial");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			var __Action=(StockDistributingQueryAction)this.Action;
			this.btnOk.Click += __Action.doConfirm;
		}
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.TextEdit txtGoodsNumber;
		internal Galbenia.Windows.Controls.TextEdit txtSerial;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
	}
}
