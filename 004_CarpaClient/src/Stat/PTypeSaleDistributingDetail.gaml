<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblReport" />
  <Label Name="lblStartDate" />
  <Label Name="lblendDate" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnPre" Text="doShowBill" />
</Form>
