<Form>
  <TextEdit Name="CompanyName" />
  <PasswordEdit Name="Password" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
