<Form>
  <DropDownEdit Name="lbPriceStyle" />
  <DropDownEdit Name="PriceStyle" />
  <DropDownEdit Name="lbQuote" />
  <DropDownEdit Name="QuotePriceStyle" />
  <DropDownEdit Name="QuoteFlag" />
  <NumberEdit Name="QuoteValues" />
  <DropDownEdit Name="QuoteFloat" />
  <VSpacer Name="klSpacer" />
  <VPanel Name="klPanel" />
  <DropDownEdit Name="lbDiscount" />
  <DropDownEdit Name="DiscountPriceStyle" />
  <DropDownEdit Name="DiscountFlag" />
  <NumberEdit Name="DiscountValues" />
  <DropDownEdit Name="DiscountFloat" />
  <VSpacer Name="slSpacer" />
  <VPanel Name="slPanel" />
  <DropDownEdit Name="lbTax" />
  <DropDownEdit Name="TaxPriceStyle" />
  <DropDownEdit Name="TaxFlag" />
  <NumberEdit Name="TaxValues" />
  <DropDownEdit Name="TaxFloat" />
  <DropDownEdit Name="lbPriceControl" />
  <DropDownEdit Name="PriceControlStyle" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
