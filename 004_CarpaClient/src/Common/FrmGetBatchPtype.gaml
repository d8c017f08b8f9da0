<Form>
  <GraspGrid Name="Grid" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="DoOK" />
  <GraspButton Name="__graspButton1" Text="DoCancel" />
</Form>
