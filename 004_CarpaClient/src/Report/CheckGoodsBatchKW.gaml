<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="PageTitle" />
  <TextLabel Name="Ptype" />
  <TextLabel Name="Ktype" />
  <TextLabel Name="SLtype" />
  <ListBox Name="Kwtype" />
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="Selected" Text="选择" />
  <GraspButton Name="Add" Text="添加按钮" />
  <GraspButton Name="Delete" Text="删除按钮" />
  <GraspButton Name="Modify" Text="修改按钮" />
  <GraspButton Name="ChangeSL" Text="修改货位选择" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="完成录入工作" />
  <CancelButton Name="Cancel" Text="完成录入工作" />
  <Hotkey Name="__hotkey1" />
</Form>
