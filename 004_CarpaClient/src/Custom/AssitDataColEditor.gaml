<Form>
  <TextEdit Name="ShowName" />
  <DropDownEdit Name="BusyType" />
  <ListBox Name="ParamList" />
  <DropDownEdit Name="ParamType" />
  <NumberEdit Name="Days" />
  <GraspButton Name="BtnConfirm" Text="BtnConfirm_Click" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ktype2" />
  <GraspXWSelectorEdit Name="Etype" />
</Form>
