<Form>
  <Label Name="vchtype" DataField="vchtype" />
  <Label Name="billname" DataField="billname" />
  <CheckBox Name="control" Text="Runs when the control setting changes" DataField="control" />
  <NumberEdit Name="printnum" DataField="printnum" />
  <PasswordEdit Name="pwd" DataField="pwd" />
  <PasswordEdit Name="surepwd" DataField="surepwd" />
  <Button Name="__button1" Text="doOK" />
</Form>
