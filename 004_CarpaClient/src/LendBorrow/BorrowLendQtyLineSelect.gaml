<Form>
  <RadioButton Name="radAll" />
  <RadioButton Name="radOne" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
