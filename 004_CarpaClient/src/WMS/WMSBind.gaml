<Form>
  <TextEdit Name="txtCompanyName" />
  <TextEdit Name="txtUserName" />
  <PasswordEdit Name="txtPass" />
  <Button Name="__button1" Text="DoLogin" />
  <Button Name="__button2" Text="ReSetLoginInfo" />
</Form>
