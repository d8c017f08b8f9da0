<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="intvalue" />
  <HiddenField Name="intItypeId" />
  <RadioButton Name="id0" />
  <RadioButton Name="id1" />
  <CheckBox Name="chkvpath" />
  <DropDownEdit Name="itypefullname" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
