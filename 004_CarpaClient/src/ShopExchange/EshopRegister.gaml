<Form>
  <PasswordEdit Name="Pwd" />
  <PasswordEdit Name="CheckPwd" />
  <NumberEdit Name="Phone" />
  <TextEdit Name="Email" />
  <Button Name="__button1" Text="doSave" />
  <CloseButton Name="closebtn" />
</Form>
