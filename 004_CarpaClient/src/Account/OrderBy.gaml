<Form>
  <RadioButtonList Name="orderCol" DataField="orderCol" />
  <CheckBox Name="orderType" DataField="orderType" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
