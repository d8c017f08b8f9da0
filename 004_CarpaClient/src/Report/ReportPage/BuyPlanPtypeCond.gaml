<Form>
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <VSpacer Name="VSpacer1" />
  <HBlock Name="DateTime" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <VSpacer Name="VSpacer2" />
  <HBlock Name="PlanDay" />
  <NumberEdit Name="PlanDays" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
