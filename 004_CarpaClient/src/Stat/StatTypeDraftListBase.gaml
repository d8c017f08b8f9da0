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
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnShowZero" Text="doShowZero" />
</Form>
