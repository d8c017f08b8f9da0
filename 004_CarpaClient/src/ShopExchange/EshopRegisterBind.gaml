<Form>
  <Label Name="__label1" />
  <PasswordEdit Name="__passwordEdit1" />
  <Label Name="__label2" />
  <Button Name="__button1" Text="login" />
  <Button Name="__button2" Text="重新登录" />
</Form>
