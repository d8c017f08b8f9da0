<Form>
  <RadioButton Name="radAll" />
  <RadioButton Name="radOne" />
  <CheckBox Name="chkvpath" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
