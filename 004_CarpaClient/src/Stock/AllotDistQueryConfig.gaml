<Form>
  <CheckBox Name="je" />
  <CheckBox Name="dbc" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
