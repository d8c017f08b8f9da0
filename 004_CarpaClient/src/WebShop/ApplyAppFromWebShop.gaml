<Form>
  <PageControl Name="Pctl" />
  <Label Name="lbl" />
  <TextEdit Name="CompanyName" />
  <PasswordEdit Name="Password" />
  <Label Name="lbl2" />
  <Button Name="SynEtypeAndKtype" Text="Uploads warehouses first" />
  <Button Name="SynBtype" Text="SynBtypeToEShop" />
  <Label Name="lbl3" />
  <DropDownEdit Name="EShop" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <XWSelectorEdit Name="DefaultBtype" />
  <XWSelectorEdit Name="GuaBank" />
  <XWSelectorEdit Name="BuyerBank" />
  <XWSelectorEdit Name="Skzf" />
  <XWSelectorEdit Name="PayBtype" />
  <XWSelectorEdit Name="PayBank" />
  <XWSelectorEdit Name="TranBank" />
  <XWSelectorEdit Name="Fkzf" />
  <CheckBox Name="IsEnabledAutoUpdate" Text="AutoUpdateChange" />
  <NumberEdit Name="TxtHour" />
  <CheckBox Name="IsDownFreight" />
  <CheckBox Name="IsUpdateCode" />
  <CheckBox Name="IsUpdateQty" Text="IsUpdateQtyChange" />
  <HPanel Name="hp3" />
  <RadioButton Name="rad1" />
  <HPanel Name="hp1" />
  <RadioButton Name="rad2" />
  <XWSelectorEdit Name="Ktype" DataField="Ktype" />
  <HPanel Name="hp2" />
  <CheckBox Name="IsUpdateQtyZero" />
  <Button Name="OK" Text="OKButtonClick" />
  <CancelButton Name="Cancel" />
</Form>
