<Form>
  <Label Name="TitleLable" />
  <VPanel Name="MyAccount" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <ImageButton Name="__imageButton3" />
  <ImageButton Name="__imageButton4" />
  <TreeView Name="AccountTree" />
  <VPanel Name="AuxiliaryPanel" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <HPanel Name="MultiColSet" />
  <DropDownEdit Name="MoreZH" />
  <GraspButton Name="MoreZHSet" Text="DoMoreZHSet" />
  <VSpacer Name="V4" />
  <DropDownEdit Name="BeginPeriod" />
  <DropDownEdit Name="EndPeriod" />
  <VSpacer Name="V1" />
  <HPanel Name="BeginFtypePanel" />
  <GraspXWSelectorEdit Name="BeginFtype" />
  <VSpacer Name="V2" />
  <HPanel Name="EndFtypePanel" />
  <GraspXWSelectorEdit Name="EndFtype" />
  <VSpacer Name="V3" />
  <HPanel Name="TypeLevelPanel" />
  <DropDownEdit Name="BeginTypeLevel" />
  <DropDownEdit Name="EndTypeLevel" />
  <HBlock Name="EndLevelPanel" />
  <CheckBox Name="Chk1" />
  <CheckBox Name="Chk2" />
  <CheckBox Name="Chk3" />
  <CheckBox Name="Chk4" />
  <VSpacer Name="SecondSpace" />
  <GraspButton Name="__graspButton1" Text="Validates the selection" />
</Form>
