<Form>
  <HiddenField Name="pricetype" />
  <RadioButton Name="costPrice" />
  <RadioButton Name="recPrice1" />
  <RadioButton Name="recPrice2" />
  <RadioButton Name="recPrice3" />
  <RadioButton Name="recPrice4" />
  <RadioButton Name="recPrice5" />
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
  <RadioButton Name="retailprice" />
  <RadioButton Name="topsaleprice" />
  <RadioButton Name="lowsaleprice" />
  <RadioButton Name="topbuyprice" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
