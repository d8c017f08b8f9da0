<Form>
  <TextEdit Name="CompanyName" />
  <PasswordEdit Name="PassWord" />
  <GraspButton Name="__graspButton1" Text="login" />
</Form>
