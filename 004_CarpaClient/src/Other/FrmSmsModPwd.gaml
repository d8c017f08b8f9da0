<Form>
  <GraspTextEdit Name="Name" />
  <GraspPasswordEdit Name="Pass" />
  <GraspPasswordEdit Name="NewPass" />
  <GraspPasswordEdit Name="NewPassAgain" />
  <GraspButton Name="Ok" Text="DoOkClick" />
</Form>
