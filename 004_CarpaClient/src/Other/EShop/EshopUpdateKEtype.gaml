<Form>
  <GraspLabel Name="PageTitle" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="DoAllSelect" />
  <GraspButton Name="__graspButton2" Text="DoCancelSelect" />
  <GraspButton Name="Upload" Text="DoUpload" />
</Form>
