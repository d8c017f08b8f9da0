<Form>
  <Label Name="PageTitle" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="btnModify" Text="DoModify" />
  <GraspCancelButton Name="Quit" />
</Form>
