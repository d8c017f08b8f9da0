#pragma warning disable 1591

namespace CarpaClient.Other.VipCard
{
	partial class VipDealIntegralEditForm
	{
        private void CreateUI()
        {		
			Galbenia.Windows.Controls.SplitRegion splitRegion1 = new Galbenia.Windows.Controls.SplitRegion();
			Galbenia.Windows.Controls.RowDefinition rowDefinition1 = new Galbenia.Windows.Controls.RowDefinition();
			Galbenia.Windows.Controls.FieldSet fieldSet1 = new Galbenia.Windows.Controls.FieldSet();
			this.CardId = new Galbenia.Windows.Controls.NumText();
			this.Cardno = new Galbenia.Windows.Controls.TextLabel();
			this.CardTypeName = new Galbenia.Windows.Controls.TextLabel();
			this.HolderName = new Galbenia.Windows.Controls.TextLabel();
			this.HolderID = new Galbenia.Windows.Controls.TextLabel();
			this.HolderTel = new Galbenia.Windows.Controls.TextLabel();
			this.NowIntegralQty = new Galbenia.Windows.Controls.TextLabel();
			this.CanUsed = new Galbenia.Windows.Controls.TextLabel();
			Galbenia.Windows.Controls.ColumnDefinition columnDefinition1 = new Galbenia.Windows.Controls.ColumnDefinition();
			Galbenia.Windows.Controls.FieldSetColumn fieldSetColumn1 = new Galbenia.Windows.Controls.FieldSetColumn();
			this.DealDate = new Galbenia.Windows.Controls.DateText();
			this.DealIntegral = new Galbenia.Windows.Controls.NumText();
			Galbenia.Windows.Controls.RowDefinition rowDefinition2 = new Galbenia.Windows.Controls.RowDefinition();
			this.DealWhat = new Galbenia.Windows.Controls.TextArea();
			Galbenia.Windows.Controls.Panel panel2 = new Galbenia.Windows.Controls.Panel();
			Galbenia.Windows.Controls.ColumnDefinition columnDefinition2 = new Galbenia.Windows.Controls.ColumnDefinition();
			Galbenia.Windows.Controls.Label label2 = new Galbenia.Windows.Controls.Label();
			Galbenia.Windows.Controls.Panel panel3 = new Galbenia.Windows.Controls.Panel();
			Galbenia.Windows.Controls.Panel panel4 = new Galbenia.Windows.Controls.Panel();
			this.ImagePhoto = new Galbenia.Windows.Controls.DraggableImage();
			Galbenia.Windows.Controls.FieldSetRow fieldSetRow1 = new Galbenia.Windows.Controls.FieldSetRow();
			splitRegion1.Control = fieldSet1;
			splitRegion1.FitContentLayout = true;
			rowDefinition1.Height = Galbenia.Windows.Helper.Unit.Px(300);
			splitRegion1.RowDefinitions.Add(rowDefinition1);
			
			// Cardno
			this.Cardno.IsReadOnly = true;
			this.Cardno.Label = "会员卡号";
			this.Cardno.Name = "Cardno";
			this.Cardno.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// CardTypeName
			this.CardTypeName.IsReadOnly = true;
			this.CardTypeName.Label = "卡类型";
			this.CardTypeName.Name = "CardTypeName";
			this.CardTypeName.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// HolderName
			this.HolderName.IsReadOnly = true;
			this.HolderName.Label = "持卡人";
			this.HolderName.Name = "HolderName";
			this.HolderName.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// HolderID
			this.HolderID.IsReadOnly = true;
			this.HolderID.Label = "手机号码";
			this.HolderID.Name = "HolderID";
			this.HolderID.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// HolderTel
			this.HolderTel.IsReadOnly = true;
			this.HolderTel.Label = "联系电话";
			this.HolderTel.Name = "HolderTel";
			this.HolderTel.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// NowIntegralQty
			this.NowIntegralQty.IsReadOnly = true;
			this.NowIntegralQty.Label = "累计积分";
			this.NowIntegralQty.Name = "NowIntegralQty";
			this.NowIntegralQty.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// CanUsed
			this.CanUsed.Label = "可用积分";
			this.CanUsed.Name = "CanUsed";
			this.CanUsed.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			columnDefinition1.Width = Galbenia.Windows.Helper.Unit.Px(150);
			fieldSetColumn1.Column = columnDefinition1;
			fieldSetColumn1.Controls.Add(this.Cardno);
			fieldSetColumn1.Controls.Add(this.CardTypeName);
			fieldSetColumn1.Controls.Add(this.HolderName);
			fieldSetColumn1.Controls.Add(this.HolderID);
			fieldSetColumn1.Controls.Add(this.HolderTel);
			fieldSetColumn1.Controls.Add(this.NowIntegralQty);
			fieldSetColumn1.Controls.Add(this.CanUsed);
			fieldSet1.Columns.Add(fieldSetColumn1);
			fieldSet1.Controls.Add(this.Cardno);
			fieldSet1.Controls.Add(this.CardTypeName);
			fieldSet1.Controls.Add(this.HolderName);
			fieldSet1.Controls.Add(this.HolderID);
			fieldSet1.Controls.Add(this.HolderTel);
			fieldSet1.Controls.Add(this.NowIntegralQty);
			fieldSet1.Controls.Add(this.CanUsed);
			fieldSet1.Controls.Add(this.CardId);
			fieldSet1.Controls.Add(this.DealDate);
			fieldSet1.Controls.Add(this.DealIntegral);
			fieldSet1.Controls.Add(this.DealWhat);
			fieldSet1.ColumnSpacing = Galbenia.Windows.Helper.Unit.Px(5);
			fieldSet1.Height = Galbenia.Windows.Helper.Unit.Auto();
            fieldSet1.Label = "会员积分处理";
			fieldSet1.Name = "fieldSet1";
			fieldSet1.RowSpacing = Galbenia.Windows.Helper.Unit.Px(5);
			fieldSet1.Width = Galbenia.Windows.Helper.Unit.Px(330);
			
			// CardId
			this.CardId.IsVisible = false;
			this.CardId.Label = "会员卡卡号";
			this.CardId.Name = "CardId";
			this.CardId.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// DealDate
			this.DealDate.IsReadOnly = true;
            this.DealDate.Label = "处理日期";
			this.DealDate.LabelVisible = false;
			this.DealDate.Name = "DealDate";
			this.DealDate.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			// DealIntegral
			this.DealIntegral.Label = "处理积分";
			this.DealIntegral.Name = "DealIntegral";
			this.DealIntegral.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			rowDefinition2.Height = Galbenia.Windows.Helper.Unit.Px(70);
			fieldSet1.Rows.Add(rowDefinition2);
			
			// DealWhat
			this.DealWhat.Label = "处理原因";
			this.DealWhat.Name = "DealWhat";
			this.DealWhat.Width = Galbenia.Windows.Helper.Unit.Px(150);
			
			fieldSetRow1.Controls.Add(this.DealDate);
			fieldSetRow1.Height = Galbenia.Windows.Helper.Unit.Px(20);
			fieldSetRow1.Row = rowDefinition1;
			fieldSet1.Rows.Add(fieldSetRow1);
			panel2.Height = Galbenia.Windows.Helper.Unit.Px(300);
			panel2.Width = Galbenia.Windows.Helper.Unit.Px(130);
			
			columnDefinition2.Width = Galbenia.Windows.Helper.Unit.Px(130);
			panel2.ColumnDefinitions.Add(columnDefinition2);

			label2.GlyphOffset = new Galbenia.Windows.Drawing.Point(32, 65);
			label2.GlyphUrl = "yuanshiRen.png";
			label2.Height = Galbenia.Windows.Helper.Unit.Px(150);
			label2.Label = "持卡人照片";
			label2.LabelVertical = false;
			label2.Text = "";
			label2.Width = Galbenia.Windows.Helper.Unit.Px(110);
			
			panel4.HorizontalAlignment = Galbenia.Windows.Base.HorizontalAlignment.Center;
			panel4.Width = Galbenia.Windows.Helper.Unit.Px(110);
			panel4.ColumnDefinitions.Add(columnDefinition2);

			this.ImagePhoto.Height = Galbenia.Windows.Helper.Unit.Px(110);
			this.ImagePhoto.HorizontalAlignment = Galbenia.Windows.Base.HorizontalAlignment.Center;
			this.ImagePhoto.ImageStretch = Galbenia.Windows.Base.Stretch.Fill;
			this.ImagePhoto.Name = "ImagePhoto";
			this.ImagePhoto.Stretch = Galbenia.Windows.Base.Stretch.None;
			this.ImagePhoto.Width = Galbenia.Windows.Helper.Unit.Px(130);
			panel4.Controls.Add(this.ImagePhoto);

			panel3.ColumnSpacing = Galbenia.Windows.Helper.Unit.Px(10);
			
			// Panel3.Controls.Add
			panel3.Controls.Add(panel2);

			label2.Content = panel3;
			panel2.Content = panel4;
				
			panel3.Strokes.Add(label2);
			this.Title = "会员积分处理";
			// this.Controls.Add  
			this.Controls.Add(this.Cardno);
			this.Controls.Add(this.CardTypeName);
			this.Controls.Add(this.HolderName);
			this.Controls.Add(this.HolderID);
			this.Controls.Add(this.HolderTel);
			this.Controls.Add(this.NowIntegralQty);
			this.Controls.Add(this.CanUsed);
			this.Controls.Add(this.CardId);
			this.Controls.Add(this.DealDate);
			this.Controls.Add(this.DealIntegral);
			this.Controls.Add(this.DealWhat);

			this.Content = splitRegion1;
			// this.Strokes.Add  
			this.Strokes.Add(fieldSet1);
			this.Strokes.Add(panel3);
        }
	}
}
#pragma warning restore 1591
