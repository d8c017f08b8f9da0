<Form>
  <GraspGrid Name="Grid" />
  <GraspCancelButton Name="Quit" />
</Form>
