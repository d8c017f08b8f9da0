<Form>
  <HiddenField Name="TypeField" />
  <HiddenField Name="ifLine" DataField="ifLine" />
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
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
  <Button Name="__button1" Text="设置输入条件" />
  <Button Name="__button2" Text="doShowDist" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
