<Form>
  <NumberEdit Name="qty" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
