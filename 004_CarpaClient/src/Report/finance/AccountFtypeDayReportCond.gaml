<Form>
  <Label Name="TitleLable" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <HPanel Name="BeginFtypePanel" />
  <GraspXWSelectorEdit Name="BeginFtype" />
  <VSpacer Name="BeginFtypeVSpacer" />
  <HPanel Name="EndFtypePanel" />
  <GraspXWSelectorEdit Name="EndFtype" />
  <VSpacer Name="EndFtypeVSpacer" />
  <DropDownEdit Name="BeginTypeLevel" />
  <DropDownEdit Name="EndTypeLevel" />
  <CheckBox Name="EndLevel" Text="OnEndLevelClick" />
  <CheckBox Name="Charged" />
  <CheckBox Name="Balance" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
