<Form>
  <XWGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Select" Text="DoOk" />
  <GraspButton Name="AllSelect" Text="DoAllSelect" />
  <GraspButton Name="AllCancel" Text="DoAllCancel" />
</Form>
