<Form>
  <GraspCancelButton Name="Close" />
</Form>
