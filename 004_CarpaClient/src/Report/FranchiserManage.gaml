<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <PageControl Name="PageControl" />
  <HPanel Name="SecongRight" />
  <DropDownEdit Name="Filter" />
  <GraspGrid Name="BillGrid" />
  <HPanel Name="SecongRight2" />
  <DropDownEdit Name="Filter2" />
  <GraspGrid Name="BillGrid2" />
  <HBlock Name="GridBlock" />
  <GraspGrid Name="GoodsGrid2" />
  <GraspGrid Name="GoodsGrid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="bQuery" Text="DoQuery" />
  <GraspButton Name="bReceived" Text="DoReceived" />
  <GraspButton Name="bRedDashed" Text="红冲" />
  <GraspButton Name="bBillView" Text="DoBillView" />
  <GraspButton Name="bDiffAccept" Text="DiffAccept" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
  <GraspXWSelectorEdit Name="Mdtype" />
  <GraspXWSelectorEdit Name="Ktype" />
</Form>
