<Form>
  <PasswordEdit Name="password1" />
  <PasswordEdit Name="password2" />
  <PasswordEdit Name="password3" />
  <Button Name="__button1" Text="save" />
</Form>
