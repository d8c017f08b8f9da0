<Form>
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <HPanel Name="RadPanel" />
  <RadioButtonList Name="gridRad" />
  <NumberEdit Name="Quantity" />
  <TextEdit Name="BarCode" />
  <CheckBox Name="IsCombine" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="Confirm" Text="DoOk" />
  <GraspGrid Name="Grid2" />
  <GraspXWSelectorEdit Name="Ztype" />
  <GraspXWSelectorEdit Name="Btype" />
</Form>
