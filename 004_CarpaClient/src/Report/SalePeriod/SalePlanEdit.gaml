<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="lblTitle" />
  <GraspTextEdit Name="PlanName" />
  <GraspTextEdit Name="PlanPeriodGroup" />
  <GraspButton Name="BtnSelectPlanPeriodGroup" Text="DoSelectPlanPeriodGroup" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspDropDownEdit Name="CurrencyUnit" />
  <GraspXWSelectorEdit Name="Department" />
  <GraspTextEdit Name="Comment" />
  <GraspGrid Name="MainGrid">
    <Column DataField="jhzetotal" />
  </GraspGrid>
  <GraspButton Name="kwDelete" Text="DoKWDelClick" />
  <GraspXWMenuButton Name="PlanAllot" />
  <PopupMenu Name="PlanAllotMenu" />
  <GraspMenuItem Name="__graspMenuItem1" Text="DoPlanAllotClick" />
  <GraspMenuItem Name="__graspMenuItem2" Text="DoPlanAllotClick" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnOk" Text="DoOK" />
</Form>
