<Form>
  <RadioButton Name="costPrice" />
  <RadioButton Name="prebuyprice1" />
  <RadioButton Name="prebuyprice2" />
  <RadioButton Name="prebuyprice3" />
  <RadioButton Name="prebuyprice4" />
  <RadioButton Name="prebuyprice5" />
  <RadioButton Name="prePrice1" />
  <RadioButton Name="prePrice2" />
  <RadioButton Name="prePrice3" />
  <RadioButton Name="prePrice4" />
  <RadioButton Name="prePrice5" />
  <RadioButton Name="prePrice6" />
  <RadioButton Name="prePrice7" />
  <RadioButton Name="prePrice8" />
  <RadioButton Name="prePrice9" />
  <RadioButton Name="prePrice10" />
  <RadioButton Name="topsaleprice" />
  <RadioButton Name="lowsaleprice" />
  <RadioButton Name="retailprice" />
  <RadioButton Name="topbuyprice" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="btnExit" />
</Form>
