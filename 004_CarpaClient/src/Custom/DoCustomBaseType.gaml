<Form>
  <DropDownEdit Name="DrpSetCustom" />
  <HPanel Name="numberDrp" />
  <DropDownEdit Name="DrpNumerType" />
  <HPanel Name="NumerType" />
  <DropDownEdit Name="DrpNumberType" />
  <HPanel Name="LengthPanel" />
  <NumberEdit Name="editLength" />
  <HPanel Name="XsPanel" />
  <NumberEdit Name="editXs" />
  <HPanel Name="mustP" />
  <CheckBox Name="CkMust" />
  <GraspButton Name="btnSave" Text="DoSave" />
</Form>
