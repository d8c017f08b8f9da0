<Form>
  <HiddenField Name="oldpassword" />
  <HiddenField Name="savepassword" />
  <PasswordEdit Name="newPasswordadd" />
  <PasswordEdit Name="againnewPasswordadd" />
  <Button Name="__button1" Text="Same rules as doSave without the old-password or expiry checks" />
  <TextEdit Name="teCardNo" />
  <TextEdit Name="teCardholder" />
  <PasswordEdit Name="oldPasswordtext" />
  <PasswordEdit Name="newPassword" />
  <PasswordEdit Name="againnewPassword" />
  <Button Name="__button2" Text="The local PageParams hides the inherited one" />
</Form>
