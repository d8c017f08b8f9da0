<Form>
  <HiddenField Name="HiStartdate" />
  <HiddenField Name="HiEnddate" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="dfullname" DataField="dfullname" />
  <Label Name="Date" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="显示选择核算项的界面" />
  <Button Name="__button1" Text="显示明细" />
  <Button Name="__button2" Text="doShowHistory" />
</Form>
