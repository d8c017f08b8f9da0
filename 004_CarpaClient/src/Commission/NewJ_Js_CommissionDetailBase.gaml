<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="TypeField" />
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="costtotal" />
    <Column DataField="total" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="单据查询" />
</Form>
