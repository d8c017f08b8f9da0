<Form>
  <HiddenField Name="billType" />
  <HiddenField Name="DisplayZero" />
  <HiddenField Name="Displaydopreferencemoney" />
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="sum_costTotal" />
    <Column DataField="sum_maoli" />
    <Column DataField="sum_maolilu" />
    <Column DataField="maoli_qz" />
    <Column DataField="pjlirun" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnMxZb" Text="doShowBillDetail" />
  <Button Name="btnSpMx" Text="doShowSpDetail" />
</Form>
