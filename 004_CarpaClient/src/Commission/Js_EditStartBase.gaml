<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="bTypeLx" />
  <Label Name="commissionLabel" />
  <XWSelectorEdit Name="btypeid" />
  <XWSelectorEdit Name="ptypeid" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="qty" DataField="qty" />
  <NumberEdit Name="costprice" DataField="costprice" />
  <NumberEdit Name="costtotal" DataField="costtotal" />
  <NumberEdit Name="price" DataField="price" />
  <NumberEdit Name="total" DataField="total" />
  <TextEdit Name="explain" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
