<Form>
  <NumberEdit Name="SideQty" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
