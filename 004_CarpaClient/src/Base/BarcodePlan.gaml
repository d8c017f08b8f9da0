<Form>
  <HPanel Name="hpBillTitle" />
  <Label Name="BillTitle" />
  <XWGrid Name="BarcodePlanGrid" />
  <Button Name="btnAddNewPlan" Text="btnAddNewPlan" />
  <Button Name="btnAlterPlan" Text="btnAlterPlan" />
  <Button Name="btnDeletePlan" Text="btnDeletePlan" />
</Form>
