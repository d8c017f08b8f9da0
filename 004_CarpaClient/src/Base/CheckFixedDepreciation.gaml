<Form>
  <GraspGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <CancelButton Name="Cancel" />
</Form>
