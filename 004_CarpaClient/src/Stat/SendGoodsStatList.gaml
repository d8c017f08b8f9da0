<Form>
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="invoicecosttotal" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询条件" />
  <Button Name="btnFilterBill" Text="doFilter" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
