<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="LabTitle" />
  <DropDownEdit Name="ChartMode" />
  <CheckBox Name="Is3D" Text="Is3DChange" />
  <GraspXWPrintButton Name="PrintChart" />
  <ReportAction Name="ReportAction" />
  <Chart Name="Chart" />
  <GraspCancelButton Name="CancelBut" />
  <Hotkey Name="__hotkey1" />
</Form>
