<Form>
  <DropDownEdit Name="SMSCompany" />
  <TextEdit Name="SMSUserName" />
  <PasswordEdit Name="SMSUserPassword" />
  <PasswordEdit Name="SMSAppKey" />
  <Label Name="lblUserName" />
  <Label Name="lblSends" />
  <Label Name="lblBalance" />
  <LinkButton Name="lblurl" />
  <Button Name="__button1" Text="btnTest" />
  <Button Name="__button2" Text="btnSave" />
  <CloseButton Name="btnClose" />
  <Button Name="__button3" Text="btnRefesh" />
</Form>
