<Form>
  <RadioButton Name="id0" />
  <RadioButton Name="id1" />
  <CheckBox Name="IsDetail" DataField="IsDetail" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
