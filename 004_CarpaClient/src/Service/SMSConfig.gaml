<Form>
  <DropDownEdit Name="SMSCompany" />
  <TextEdit Name="SMSUserName" />
  <PasswordEdit Name="SMSUserPassword" />
  <Label Name="lblUserName" />
  <Label Name="lblSends" />
  <Label Name="lblBalance" />
  <LinkButton Name="lblurl" />
  <CloseButton Name="btnClose" />
  <Button Name="__button1" Text="btnZhuCe" />
  <Button Name="__button2" Text="btnMoney" />
  <Button Name="__button3" Text="btnService" />
  <Button Name="__button4" Text="btnTest" />
  <Button Name="__button5" Text="btnSave" />
  <Button Name="__button6" Text="btnRefesh" />
</Form>
