<Form>
  <Label Name="Statement" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="Cancel" />
</Form>
