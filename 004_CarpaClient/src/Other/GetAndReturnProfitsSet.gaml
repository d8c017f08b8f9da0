<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="PageTitle" />
  <GraspTextEdit Name="PlanName" />
  <GraspTextEdit Name="Number" />
  <GraspDateEdit Name="PlanDate" />
  <GraspXWSelectorEdit Name="Etype" />
  <DropDownEdit Name="PickUpMode" />
  <DropDownEdit Name="CalculateMode" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndData" />
  <GraspTextEdit Name="Comment" />
  <PageControl Name="PageControl" />
  <GraspGrid Name="Grid" />
  <GraspGrid Name="BtypeGrid">
    <GraspXWSelectorColumn DataField="busercode" />
    <GraspXWSelectorColumn DataField="bfullname" />
  </GraspGrid>
  <GraspGrid Name="PtypeGrid">
    <GraspXWSelectorColumn DataField="pusercode" />
    <GraspXWSelectorColumn DataField="pfullname" />
  </GraspGrid>
  <GraspButton Name="DeleteRoe" Text="DoDeleteRoe" />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
</Form>
