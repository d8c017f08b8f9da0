<Form>
  <TextEdit Name="te_UserName" />
  <PasswordEdit Name="te_PassWord" />
  <XWSelectorEdit Name="account" />
  <XWSelectorEdit Name="btype" />
  <Button Name="btnOK" Text="doOK" />
</Form>
