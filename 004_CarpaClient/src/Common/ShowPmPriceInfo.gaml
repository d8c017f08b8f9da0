<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="PriceText" />
  <TextLabel Name="BName" />
  <TextLabel Name="SName" />
  <TextLabel Name="UserPrice" />
  <cc:FXGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="presaleprice1" />
    <Column DataField="presaleprice2" />
    <Column DataField="presaleprice3" />
    <Column DataField="presaleprice4" />
    <Column DataField="presaleprice5" />
    <Column DataField="presaleprice6" />
    <Column DataField="presaleprice7" />
    <Column DataField="presaleprice8" />
    <Column DataField="presaleprice9" />
    <Column DataField="presaleprice10" />
    <Column DataField="prebuyprice1" />
    <Column DataField="prebuyprice2" />
    <Column DataField="prebuyprice3" />
    <Column DataField="prebuyprice4" />
    <Column DataField="prebuyprice5" />
    <Column DataField="topbuyprice" />
    <Column DataField="retailprice" />
    <Column DataField="topsaleprice" />
    <Column DataField="lowsaleprice" />
    <Column DataField="recprice" />
    <Column DataField="buyprice" />
    <Column DataField="referprice" />
  </cc:FXGrid>
  <DropDownEdit Name="PriceType" />
  <Button Name="BtnChangePrice" Text="DoModiyPrice" />
  <Button Name="__button1" Text="DoClick" />
</Form>
