<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="curTotal" />
  <cc:RFGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="ncosttotal" />
    <Column DataField="lefttotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="打开单据" />
</Form>
