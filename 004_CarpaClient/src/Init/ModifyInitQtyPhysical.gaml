<Form>
  <NumberEdit Name="Qty" DataField="Qty" />
  <NumberEdit Name="PgQty" />
  <GraspButton Name="AuxiliaryQty" Text="DoAuxiliaryQtyClick" />
  <GraspButton Name="DetailCode" Text="DoDetailCodeClick" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
