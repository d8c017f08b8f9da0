<Form>
  <DateEdit Name="BeginDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="Ptype" />
  <XWSelectorEdit Name="Otype1" />
  <XWSelectorEdit Name="Otype2" />
  <Button Name="__button1" Text="OnQuery" />
  <NumberEdit Name="MarketDiscount" />
  <Button Name="__button2" Text="OnMarketDiscountClick" />
  <NumberEdit Name="TaxRate" />
  <Button Name="__button3" Text="OnTaxRateClick" />
  <XWGrid Name="Grid" />
  <XWGrid Name="Grid2">
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn2" />
  </XWGrid>
  <Button Name="btnBillShow" Text="OnBillShow" />
  <Button Name="btnSave" Text="OnSave" />
  <CloseButton Name="btnClose" />
</Form>
