<Form>
  <Label Name="LockTime" />
  <TextEdit Name="UserName" />
  <PasswordEdit Name="PassWord" />
</Form>
