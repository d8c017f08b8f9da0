<Form>
  <Label Name="TitleLable" />
  <VSpacer Name="FirstSpace" />
  <VPanel Name="BaseTypePanel" />
  <GraspDropDownEdit Name="ShopName" />
  <GraspXWSelectorEdit Name="Etype" />
  <TextEdit Name="BillNumber" />
  <GraspDropDownEdit Name="cmbx2" />
  <GraspDropDownEdit Name="cmbx3" />
  <GraspDropDownEdit Name="cmbx1" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VSpacer Name="SecondSpace" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
