<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="PageTitle" />
  <TextLabel Name="KFullName" />
  <TextLabel Name="PUserCode" />
  <TextLabel Name="PFullName" />
  <TextLabel Name="Qty" />
  <GraspGrid Name="MainGrid">
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspButton Name="AuxiliaryQty" Text="辅助数量按钮" />
  <GraspButton Name="DetailCode" Text="DoDetailCodeClick" />
  <GraspButton Name="Confirm" Text="确认按钮" />
  <GraspButton Name="Close" Text="放弃按钮" />
  <CancelButton Name="Cancel" Text="放弃按钮" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
