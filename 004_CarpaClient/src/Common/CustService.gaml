<Form>
  <Label Name="dlinfo" />
  <Label Name="AppCruVer" />
  <TextEdit Name="__textEdit1" />
  <TextEdit Name="__textEdit2" />
  <Hotkey Name="__hotkey1" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
