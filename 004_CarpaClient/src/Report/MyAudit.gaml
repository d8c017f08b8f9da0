<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <HPanel Name="SecongRight" />
  <DropDownEdit Name="Status" />
  <DropDownEdit Name="VchType" />
  <GraspGrid Name="Grid" />
  <VBlock Name="Detail" />
  <GraspGrid Name="A" />
  <GraspGrid Name="PKK" />
  <GraspGrid Name="PK" />
  <GraspGrid Name="P" />
  <GraspGrid Name="AtypeGrid" />
  <TextLabel Name="AuditOne" />
  <TextLabel Name="AuditThree" />
  <TextLabel Name="AuditFive" />
  <TextLabel Name="AuditTwo" />
  <TextLabel Name="AuditFour" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Audit" Text="执行审核" />
  <GraspButton Name="ShowDetail" Text="显示明细" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
