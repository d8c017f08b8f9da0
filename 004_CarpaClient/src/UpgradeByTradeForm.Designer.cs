#pragma warning disable 1591

namespace CarpaClient
{
	partial class UpgradeByTradeForm
	{
        private void CreateUI()
        {		
			Galbenia.Windows.Controls.ColumnDefinition columnDefinition1 = new Galbenia.Windows.Controls.ColumnDefinition();
			Galbenia.Windows.Controls.FieldSetColumn fieldSetColumn1 = new Galbenia.Windows.Controls.FieldSetColumn();
			Galbenia.Windows.Controls.RowDefinition rowDefinition1 = new Galbenia.Windows.Controls.RowDefinition();

            this.Trade = new Galbenia.Windows.Controls.NumSelectText();

			this.UpgradeButton = new Galbenia.Windows.Controls.BindButton();

			// Trade
			this.Trade.Command = "tradeselector";
			this.Trade.DataField = "tradeid";
			this.Trade.DisplayField = "tradename";
			this.Trade.IsReadOnly = true;
			this.Trade.Label = "行业版";
			this.Trade.Name = "Trade";
			this.Trade.Text = "零售行业";
			this.Trade.Width = Galbenia.Windows.Helper.Unit.Px(160);
			
			columnDefinition1.Width = Galbenia.Windows.Helper.Unit.Px(160);
			fieldSetColumn1.Column = columnDefinition1;
			fieldSetColumn1.Controls.Add(this.Trade);
			this.FieldSet.Columns.Add(fieldSetColumn1);
			this.FieldSet.Controls.Add(this.Trade);
			this.FieldSet.Controls.Add(this.UpgradeButton);

			rowDefinition1.Height = Galbenia.Windows.Helper.Unit.Px(25);
			this.FieldSet.Rows.Add(rowDefinition1);
			
			// UpgradeButton
			this.UpgradeButton.ButtonText = "升级";
			this.UpgradeButton.Command = "carpa.Upload";
            this.UpgradeButton.HorizontalAlignment = Galbenia.Windows.Base.HorizontalAlignment.Right;
			this.UpgradeButton.Name = "UpgradeButton";
			this.UpgradeButton.Width = Galbenia.Windows.Helper.Unit.Px(160);

			this.Title = "零售行业版升级";
			// this.Controls.Add  
			this.Controls.Add(this.Trade);
			this.Controls.Add(this.UpgradeButton);

        }
	}
}
#pragma warning restore 1591
