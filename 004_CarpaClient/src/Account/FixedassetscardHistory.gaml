<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doRefreshPage" />
  <Button Name="btnShowBill" Text="单据调阅" />
  <Button Name="__button2" Text="doShowVoucher" />
</Form>
