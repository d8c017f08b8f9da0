<Form>
  <Label Name="HeadName" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="Select" Text="Opens the selected row and then closes the dialog with OK" />
</Form>
