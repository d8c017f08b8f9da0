<Form>
  <TextEdit Name="serverName" />
  <TextEdit Name="ip" />
  <TextEdit Name="pcName" />
  <TextEdit Name="dbName" />
  <TextEdit Name="dbLogin" />
  <PasswordEdit Name="dbPwd" />
  <Button Name="Add" Text="添加服务器" />
</Form>
