<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="doCouponDetailQuery" />
  <Button Name="btnInDetail" Text="doInDetail" />
</Form>
