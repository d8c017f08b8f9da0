<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <HPanel Name="SecongRight" />
  <DropDownEdit Name="AuditState" />
  <DropDownEdit Name="Filter" />
  <GraspGrid Name="BillGrid" />
  <GraspGrid Name="GoodsGrid" />
  <VBlock Name="AuditPanel" />
  <TextLabel Name="AuditOne" />
  <TextLabel Name="AuditThree" />
  <TextLabel Name="AuditFive" />
  <TextLabel Name="AuditTwo" />
  <TextLabel Name="AuditFour" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="bQuery" Text="DoQuery" />
  <GraspButton Name="bAdd" Text="DoAdd" />
  <GraspButton Name="bModify" Text="DoModify" />
  <GraspButton Name="bDelete" Text="DoDelete" />
  <GraspButton Name="bComplete" Text="DoComplete" />
  <GraspButton Name="bBuild" Text="DoBuild" />
  <GraspButton Name="bAudit" Text="DoAudit" />
  <GraspButton Name="bBillView" Text="DoBillView" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Etype" />
</Form>
