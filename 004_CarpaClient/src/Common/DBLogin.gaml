<Form>
  <PageControl Name="Login" />
  <TabPage Name="DBLogin" />
  <TextEdit Name="MangerName" />
  <PasswordEdit Name="MangerPassWord" />
  <TabPage Name="CloudLogin" />
  <TextEdit Name="DogNumber" />
  <PasswordEdit Name="DogPassWord" />
  <GraspButton Name="btn_OK" Text="DoOK" />
</Form>
