<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doQuery" />
</Form>
