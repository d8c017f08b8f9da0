<Form>
  <HiddenField Name="TypeField" />
  <HiddenField Name="ifLine" DataField="ifLine" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <XWGrid Name="grid">
    <Column DataField="sqnojstotal" />
    <Column DataField="fhprice" />
    <Column DataField="fhtotal" />
    <Column DataField="thtotal" />
    <Column DataField="jsprice" />
    <Column DataField="jstotal" />
    <Column DataField="qmnojstotal" />
    <Column DataField="fhqty" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="录入" />
  <Button Name="__button2" Text="点击事件" />
  <Button Name="__button3" Text="查折线" />
  <Button Name="__button4" Text="查看明细" />
</Form>
