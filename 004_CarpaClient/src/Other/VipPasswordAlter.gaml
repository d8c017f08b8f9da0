<Form>
  <Label Name="Head" />
  <Label Name="CardNo" />
  <Label Name="HolderLab" />
  <Label Name="HolderName" />
  <GraspPasswordEdit Name="OldPassword" />
  <GraspPasswordEdit Name="NewPassword" />
  <GraspPasswordEdit Name="ConfirmPassword" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="Qeury" Text="DoClick" />
</Form>
