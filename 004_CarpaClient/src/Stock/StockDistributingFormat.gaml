<Form>
  <CheckBox Name="fzsl" />
  <CheckBox Name="cbjj" />
  <CheckBox Name="cbje" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
