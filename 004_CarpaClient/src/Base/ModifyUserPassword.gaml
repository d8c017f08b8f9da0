<Form>
  <PasswordEdit Name="OlePassword" />
  <PasswordEdit Name="NewPassword" />
  <PasswordEdit Name="NewPasswordOK" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
