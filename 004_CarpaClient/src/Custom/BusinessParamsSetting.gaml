<Form>
  <ListBox Name="ParamList" />
  <DropDownEdit Name="ParamType" />
  <NumberEdit Name="Days" />
  <GraspButton Name="BtnConfirm" Text="BtnConfirm_Click" />
</Form>
