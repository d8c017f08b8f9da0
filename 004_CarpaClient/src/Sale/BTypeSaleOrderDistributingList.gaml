<Form>
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
  <Label Name="lblStartDate" />
  <Label Name="lblendDate" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <XWPrintButton Name="btnPrintAll" Text="全部报表打印前提示" />
  <ReportAction Name="tAllReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
