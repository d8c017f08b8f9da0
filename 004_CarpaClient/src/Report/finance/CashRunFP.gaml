<Form>
  <GraspGrid Name="MainGrid" />
  <GraspOkButton Name="Confirm" />
  <GraspCancelButton Name="BCancel" />
</Form>
