<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="DisplayZero" />
  <HiddenField Name="Displaydopreferencemoney" />
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="customassist" />
    <Column DataField="costprice" />
    <Column DataField="sum_costTotal" />
    <Column DataField="sum_maoli" />
    <Column DataField="sum_maolilu" />
    <Column DataField="maoli_qz" />
    <Column DataField="pjlirun" />
    <Column DataField="giftprice" />
    <Column DataField="giftcosttotal" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
    <Column DataField="preferencemoney" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
