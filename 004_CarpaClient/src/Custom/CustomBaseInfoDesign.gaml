<Form>
  <Label Name="PageTitle" />
  <TextEdit Name="BsfCaption" />
  <DropDownEdit Name="DataType" />
  <DropDownEdit Name="NumberType" />
  <VSpacer Name="NumberTypeVsp" />
  <NumberEdit Name="Length" />
  <VSpacer Name="LengthVsp" />
  <NumberEdit Name="Digit" />
  <VSpacer Name="DigitVsp" />
  <CheckBox Name="ExpressVisible" />
  <VSpacer Name="ExpressVisibleVsp" />
  <CheckBox Name="Must" />
  <GraspButton Name="ViewLog" Text="查看操作日志" />
  <GraspButton Name="Confirm" Text="保存" />
</Form>
