<Form>
  <TextEdit Name="merchantname" />
  <TextEdit Name="usercode" />
  <TextEdit Name="pym" />
  <PasswordEdit Name="pwd" />
  <Button Name="__button1" Text="点击注册事件" />
</Form>
