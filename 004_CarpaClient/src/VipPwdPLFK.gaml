<Form>
  <Label Name="CardNo" />
  <PasswordEdit Name="NewPwd" />
  <PasswordEdit Name="ReNewPwd" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
