<Form>
  <HiddenField Name="billType" DataField="billType" />
  <RadioButton Name="buyRadio" Text="The two radio buttons clear each other" />
  <RadioButton Name="saleRadio" Text="doSaleChange" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
