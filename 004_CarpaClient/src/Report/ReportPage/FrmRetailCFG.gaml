<Form>
  <GraspButton Name="Confirm" Text="DoOK" />
</Form>
