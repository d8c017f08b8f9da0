<Form>
  <XWGrid Name="grid1" />
  <GraspGrid Name="grid2" />
  <GraspButton Name="btnOK" Text="DoOK" />
</Form>
