<Form>
  <RadioButton Name="saleQty" />
  <RadioButton Name="taxTotal" />
  <RadioButton Name="saleTotal" />
  <RadioButton Name="maoLi" />
  <RadioButton Name="maoLilu" />
  <RadioButton Name="costTotal" />
  <CheckBox Name="orderType" DataField="orderType" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="btnExit" />
</Form>
