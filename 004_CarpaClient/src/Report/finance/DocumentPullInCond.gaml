<Form>
  <Label Name="PageTitle" />
  <DropDownEdit Name="PullInType" DataField="PullInType" />
  <GraspXWSelectorEdit Name="Vtype" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
