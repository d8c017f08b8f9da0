<Form>
  <CheckBox Name="changeallpassword" />
  <Label Name="usercode" DataField="usercode" />
  <Label Name="fullname" DataField="fullname" />
  <PasswordEdit Name="password1" />
  <PasswordEdit Name="password2" />
  <PasswordEdit Name="password3" />
  <Button Name="__button1" Text="save" />
</Form>
