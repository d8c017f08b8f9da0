<Form>
  <GraspDateEdit Name="tDate" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
