<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <cc:RFGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="goodscostprice" />
    <Column DataField="goodscosttotal" />
  </cc:RFGrid>
  <XWPrintButton Name="PrintBtn" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnDetail" Text="doDetail" />
  <Button Name="btnPtypeDetail" Text="doPtypeDetail" />
</Form>
