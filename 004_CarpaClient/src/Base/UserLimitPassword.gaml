<Form>
  <GraspTextEdit Name="UserName" />
  <PasswordEdit Name="Password" />
  <GraspButton Name="__graspButton1" Text="DoConfirmClick" />
</Form>
