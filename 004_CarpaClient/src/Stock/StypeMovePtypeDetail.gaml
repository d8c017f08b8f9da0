<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <Column DataField="sendtotal" />
    <Column DataField="rectotal" />
    <Column DataField="misstotal" />
  </XWGrid>
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnOutDetail" Text="doOutDetail" />
</Form>
