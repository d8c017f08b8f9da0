<Form>
  <HiddenField Name="pass" />
  <HiddenField Name="VipCardId" />
  <TextEdit Name="VipCardCode" />
  <Button Name="ReadCard" Text="doReadVipCard" />
  <TextEdit Name="BName" />
  <PasswordEdit Name="sp" />
  <PasswordEdit Name="np" />
  <PasswordEdit Name="rp" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
