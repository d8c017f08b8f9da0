<Form>
  <Label Name="TitleLabel" />
  <NumberEdit Name="Qty" DataField="Qty" />
  <VSpacer Name="PriceSp" />
  <NumberEdit Name="Price" />
  <VSpacer Name="TotalSp" />
  <NumberEdit Name="Total" DataField="Total" />
  <DateEdit Name="OutFactoryDate" />
  <GraspTextEdit Name="JobNumber" />
  <DateCustomEdit Name="UsefulEndDate" />
  <GraspButton Name="AuxiliaryQty" Text="DoAuxiliaryQtyClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
