<Form>
  <TextEdit Name="MangerName" />
  <PasswordEdit Name="MangerPassWord" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
