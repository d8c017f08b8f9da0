<Form>
  <Label Name="TitleLable" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <CheckBox Name="OnlyNot" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
