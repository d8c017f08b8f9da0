<Form>
  <Label Name="TitleLable" />
  <VSpacer Name="FirstSpace" />
  <VPanel Name="BaseTypePanel" />
  <GraspDateEdit Name="BeginDate" />
  <TimeEdit Name="BeginTime" />
  <GraspDateEdit Name="EndDate" />
  <TimeEdit Name="EndTime" />
  <GraspDropDownEdit Name="cmbx1" />
  <GraspDropDownEdit Name="cmbx2" />
  <VPanel Name="DataPanel" />
  <GraspMemoEdit Name="Mmo1" />
  <VSpacer Name="SecondSpace" />
  <GraspButton Name="__graspButton1" Text="确定按钮事件方法" />
</Form>
