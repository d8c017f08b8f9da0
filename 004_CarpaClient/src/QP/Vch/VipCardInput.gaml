<Form>
  <HiddenField Name="Pword" />
  <PasswordEdit Name="VipCardPassWord" DataField="VipCardPassWord" />
  <Button Name="__button1" Text="确认函数" />
</Form>
