<Form>
  <VPanel Name="BaseTypePanel" />
  <RadioButton Name="Delay" Text="控制窗体显示" />
  <NumberEdit Name="Days" />
  <RadioButton Name="DelayTo" Text="控制窗体显示" />
  <GraspDateEdit Name="ToDate" />
  <GraspButton Name="Confirm" Text="DoOK" />
</Form>
