<Form>
  <HPanel Name="HPanel" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="__xWPrintButton1" Text="A hidden button does nothing" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doQuery" />
</Form>
