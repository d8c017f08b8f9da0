<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="intvalue" />
  <RadioButton Name="id0" />
  <RadioButton Name="id1" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
