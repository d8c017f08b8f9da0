<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="PageTitle" />
  <TextLabel Name="Ptype" />
  <HPanel Name="KBPanel" />
  <TextLabel Name="Ktype" />
  <TextLabel Name="SLtype" />
  <TextLabel Name="Kwtype" />
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="Selected" Text="DoSelect" />
  <GraspButton Name="Add" Text="Adding needs right 403 with add permission" />
  <GraspButton Name="Delete" Text="Deleting is gated by the same add permission and checks as adding" />
  <GraspButton Name="Modify" Text="DoModify" />
  <GraspButton Name="AddBatch" Text="DoAddBatch" />
  <GraspButton Name="SnGoods" Text="DoSnGoods" />
  <GraspButton Name="ChangeSL" Text="DoChangeSL" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="确定 关闭添加页面" />
  <CancelButton Name="Cancel" Text="确定 关闭添加页面" />
  <Hotkey Name="__hotkey1" />
</Form>
