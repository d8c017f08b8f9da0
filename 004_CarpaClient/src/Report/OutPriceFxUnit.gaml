<Form>
  <GraspGrid Name="MinGrid" />
  <GraspGrid Name="MaxGrid" />
  <GraspOkButton Name="Confirm" />
</Form>
