<Form>
  <XWGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="DoOKClick" />
</Form>
