<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <HPanel Name="YPanel" />
  <Label Name="LbPer" />
  <HPanel Name="SecongRight" />
  <GraspGrid Name="GridUp" />
  <HBlock Name="GridBlock" />
  <GraspGrid Name="GridDown" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="bQuery" Text="DoQuery" />
  <GraspButton Name="bViewBill" Text="DoViewBill" />
  <GraspButton Name="bLock" Text="DoLock" />
  <GraspButton Name="bCashRun" Text="DoCashRun" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
