<Form>
  <TextEdit Name="Number" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Mdtype" />
  <DropDownEdit Name="BillVchType" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <TextEdit Name="Summary" />
  <GraspXWSelectorEdit Name="Mtype" />
  <TextEdit Name="Comment" />
  <GraspXWSelectorEdit Name="Zctype" />
  <VPanel Name="SeachTimePanel" />
  <CheckBox Name="SerchTime" Text="SerchTime_Change" />
  <HPanel Name="TiemSpace" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspTimeEdit Name="BeginTime" />
  <GraspTimeEdit Name="EndTime" />
  <HSpacer Name="SaveSpace" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
