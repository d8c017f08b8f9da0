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
  <NumberEdit Name="PgQty" />
  <GraspButton Name="AuxiliaryQty" Text="多计量单位" />
  <GraspButton Name="MxmInput" Text="DoMxmInputClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
