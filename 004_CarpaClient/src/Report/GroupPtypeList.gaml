<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <TextLabel Name="LabName" />
  <TextLabel Name="LabValue" />
  <HPanel Name="SecongRight" />
  <GraspGrid Name="BillGrid" />
  <GraspGrid Name="GoodsGrid" />
  <VBlock Name="AuditPanel" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="bAdd" Text="DoAdd" />
  <GraspButton Name="bModify" Text="DoModify" />
  <GraspButton Name="bDelete" Text="DoDelete" />
  <GraspButton Name="bStop" Text="DoStop" />
  <GraspButton Name="bQuery" Text="DoQuery" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
