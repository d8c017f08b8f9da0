<Form>
  <CheckBox Name="wyy" />
  <CheckBox Name="yyywwc" />
  <CheckBox Name="yswgz" />
  <CheckBox Name="ysgzwc" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
