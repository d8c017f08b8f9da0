<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <TextLabel Name="Ktype" />
  <HPanel Name="SecongRight" />
  <GraspGrid Name="BillGrid" />
  <GraspGrid Name="GoodsGrid" />
  <VBlock Name="AuditPanel" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="btnStock" Text="Opens the warehouse selector modally" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="帮助" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
