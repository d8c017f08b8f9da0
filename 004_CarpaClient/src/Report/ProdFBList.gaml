<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="Label" />
  <GraspButton Name="ClassPath" Text="DoPath" />
  <Label Name="PathLabel" />
  <GraspXWSelectorEdit Name="FullnameName" />
  <GraspGrid Name="FbGrid" />
  <TextLabel Name="TlWeekSaleQty" />
  <TextLabel Name="TlWeekSaleTotal" />
  <TextLabel Name="TlMonthSaleQty" />
  <TextLabel Name="TlMonthSaleTotal" />
  <TextLabel Name="TlYearSaleQty" />
  <TextLabel Name="TlYearSaleTotal" />
  <TextLabel Name="TlRecBuyPrice" />
  <TextLabel Name="TlRecSalePrice" />
  <TextLabel Name="TlQty" />
  <TextLabel Name="TlTotal" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="HelpBtn" Text="DoHelp" />
  <GraspXWPrintButton Name="PrintBtn" Text="DoPrint" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="CloseBtn" Text="ktypeid grows by 10 characters per level" />
</Form>
