<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <TextLabel Name="Ptype" />
  <HPanel Name="KBPanel" />
  <TextLabel Name="Ktype" />
  <TextLabel Name="SLtype" />
  <TextLabel Name="Kwtype" />
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="Selected" Text="DoSelect" />
  <GraspButton Name="Add" Text="DoAdd" />
  <GraspButton Name="Delete" Text="DoDelete" />
  <GraspButton Name="Modify" Text="DoModify" />
  <GraspButton Name="AddBatch" Text="DoAddBatch" />
  <GraspButton Name="SnGoods" Text="DoSnGoods" />
  <GraspButton Name="ChangeSL" Text="DoChangeSL" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" Text="DoConfirmClick" />
  <Hotkey Name="__hotkey1" />
</Form>
