<Form>
  <TextEdit Name="MangerName" />
  <PasswordEdit Name="MangerPassWord" />
  <GraspButton Name="OK" Text="DoOk" />
  <GraspCancelButton Name="Cancel" />
</Form>
