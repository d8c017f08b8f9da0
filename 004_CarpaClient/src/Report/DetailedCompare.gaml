<Form>
  <Label Name="StartTime" />
  <Label Name="EndTime" />
  <Label Name="Product" />
  <Label Name="Ktype" />
  <ImageButton Name="Screening" />
  <Label Name="PhysicalRemain" />
  <XWGrid Name="PhysicalGrid" />
  <GraspXWPrintButton Name="XWPrint" Text="物理对账打印" />
  <ReportAction Name="PrintReport" />
  <Label Name="StockRemain" />
  <XWGrid Name="StockGrid" />
  <GraspXWPrintButton Name="XWPrint1" Text="库存对账打印" />
  <ReportAction Name="PrintReport1" />
</Form>
