<Form>
  <RadioButton Name="qty" />
  <RadioButton Name="nqty" />
  <RadioButton Name="costprice" />
  <RadioButton Name="costtotal" />
  <CheckBox Name="orderType" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="btnExit" />
</Form>
