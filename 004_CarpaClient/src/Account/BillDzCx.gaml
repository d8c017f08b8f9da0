<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="ntype" DataField="ntype" />
  <Label Name="repLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <cc:RFGrid Name="grid">
    <Column DataField="total" />
    <Column DataField="jstotal" />
    <Column DataField="wjstotal" />
    <Column DataField="ntotal" />
    <Column DataField="njstotal" />
    <Column DataField="nwjstotal" />
    <Column DataField="hxtotal" />
    <Column DataField="nhxtotal" />
    <Column DataField="allcosttotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="pringGrid" />
  <Button Name="__button1" Text="表格刷新重新计算合计列" />
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="__button3" Text="doJsGc" />
</Form>
