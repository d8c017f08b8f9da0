<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <GraspTextEdit Name="Number" />
  <GraspTextEdit Name="PlannName" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndData" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspTextEdit Name="ChangeData" />
  <GraspTextEdit Name="Fullname" />
  <RadioButtonList Name="PickUpMode" />
  <GraspTextEdit Name="Comment" />
  <GraspTextEdit Name="Summary" />
  <PageControl Name="Pages" />
  <TabPage Name="GridPlan" />
  <GraspGrid Name="Grid" />
  <TabPage Name="GridEtypePlan" />
  <GraspGrid Name="GridEtype" />
  <TabPage Name="GridPtypePlan" />
  <GraspGrid Name="GridPtype">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <GraspButton Name="RowDelete" Text="DoClickRow" />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Save" Text="DoSave" />
  <GraspCancelButton Name="Close" />
</Form>
