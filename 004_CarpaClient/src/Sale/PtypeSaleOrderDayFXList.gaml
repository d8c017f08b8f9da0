<Form>
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
  <Label Name="lblStartDate" />
  <Label Name="lblendDate" />
  <DropDownEdit Name="unit" />
  <Label Name="lblbtype" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <XWPrintButton Name="btnPrintAll" />
  <ReportAction Name="tAllReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="筛选" />
  <Button Name="btnMx" Text="查看明细业务查询" />
  <Button Name="ShowSaleZero" Text="显示未销售" />
  <Button Name="HiddenSaleZero" Text="隐藏未销售" />
</Form>
