<Form>
  <Image Name="img1" />
  <DropDownEdit Name="UserName" />
  <PasswordEdit Name="password" />
  <GraspButton Name="SysOk" Text="OnSysOK" />
  <GraspCancelButton Name="SysCancel" />
</Form>
