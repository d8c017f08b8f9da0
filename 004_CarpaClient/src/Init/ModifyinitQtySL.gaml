<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="PageTitle" />
  <TextLabel Name="KFullName" />
  <TextLabel Name="PUserCode" />
  <TextLabel Name="PFullName" />
  <TextLabel Name="Qty" />
  <NumberEdit Name="Price" />
  <NumberEdit Name="Total" />
  <GraspGrid Name="MainGrid">
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspButton Name="AuxiliaryQty" Text="DoAuxiliaryQtyClick" />
  <GraspButton Name="DetailCode" Text="DoDetailCodeClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspButton Name="Close" Text="DoCloseClick" />
  <CancelButton Name="Cancel" Text="DoCloseClick" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
