<Form>
  <Label Name="__label1" />
  <GraspTextEdit Name="Name" />
  <PasswordEdit Name="Pass" />
  <Label Name="LblMessage" />
  <GraspButton Name="UseReg" Text="DoUseRegClick" />
  <GraspButton Name="ModPwd" Text="DoModPwdClick" />
  <GraspButton Name="Sure" Text="DoSureClick" />
</Form>
