<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <ImageButton Name="Screening" />
  <Label Name="Data" />
  <Label Name="Btype" />
  <Label Name="Etype" />
  <Label Name="Ktype" />
  <GraspGrid Name="Grid" />
  <GraspGrid Name="GridDetail" />
  <GraspButton Name="SearchCondition" Text="DoSearchButtonClick" />
  <GraspButton Name="ResultAllocation" Text="分配结算处理函数" />
  <GraspButton Name="CheckBill" Text="单据查看" />
  <GraspButton Name="__graspButton1" Text="帮助" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
