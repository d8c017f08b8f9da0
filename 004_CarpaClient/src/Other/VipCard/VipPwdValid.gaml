<Form>
  <PasswordEdit Name="NewPwd" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
