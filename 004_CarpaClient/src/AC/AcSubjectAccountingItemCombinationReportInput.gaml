<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <HPanel Name="SubjectStype" />
  <CheckBox Name="StypeCheck" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="StypeOrder" />
  <XWSelectorEdit Name="stype1" />
  <CheckBox Name="DtypeCheck" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="DtypeOrder" />
  <XWSelectorEdit Name="SDepartment" />
  <CheckBox Name="EtypeCheck" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="EtypeOrder" />
  <XWSelectorEdit Name="SStaf" />
  <CheckBox Name="BtypeCheck" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="BtypeOrder" />
  <XWSelectorEdit Name="Scustomerc" />
  <HPanel Name="CustomItem1" />
  <CheckBox Name="CustomItemCheck1" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="CustomItemOrder1" />
  <TextLabel Name="CustomItemName1" />
  <XWSelectorEdit Name="CustomItemSelector1" />
  <HPanel Name="CustomItem2" />
  <CheckBox Name="CustomItemCheck2" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="CustomItemOrder2" />
  <TextLabel Name="CustomItemName2" />
  <XWSelectorEdit Name="CustomItemSelector2" />
  <HPanel Name="CustomItem3" />
  <CheckBox Name="CustomItemCheck3" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="CustomItemOrder3" />
  <TextLabel Name="CustomItemName3" />
  <XWSelectorEdit Name="CustomItemSelector3" />
  <HPanel Name="CustomItem4" />
  <CheckBox Name="CustomItemCheck4" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="CustomItemOrder4" />
  <TextLabel Name="CustomItemName4" />
  <XWSelectorEdit Name="CustomItemSelector4" />
  <HPanel Name="CustomItem5" />
  <CheckBox Name="CustomItemCheck5" Text="Changing which dimensions are ticked clears the picked accounts as well" />
  <SpinEdit Name="CustomItemOrder5" />
  <TextLabel Name="CustomItemName5" />
  <XWSelectorEdit Name="CustomItemSelector5" />
  <XWSelectorEdit Name="Atype" />
  <DropDownEdit Name="AccountCurrency" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="dropFrom" />
  <DropDownEdit Name="dropTo" />
  <CheckBox Name="ContainAllVoucher" />
  <CheckBox Name="ShowAll" />
  <CheckBox Name="ShowSummary" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
