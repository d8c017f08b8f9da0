<Form>
  <TextEdit Name="wdacconunt" />
  <PasswordEdit Name="pass" />
  <Button Name="__button1" Text="登陆处理方法" />
  <Button Name="__button2" Text="重新登录" />
</Form>
