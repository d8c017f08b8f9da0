<Form>
  <Label Name="TitleLabel" />
  <NumberEdit Name="Qty" DataField="Qty" />
  <DateEdit Name="OutFactoryDate" />
  <GraspTextEdit Name="JobNumber" />
  <DateCustomEdit Name="UsefulEndDate" />
  <NumberEdit Name="PgQty" />
  <GraspButton Name="AuxiliaryQty" Text="DoAuxiliaryQtyClick" />
  <GraspButton Name="MxmInput" Text="DoMxmInputClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
