<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="dropForm" />
  <DropDownEdit Name="dropTo" />
  <DropDownEdit Name="MoneyType" />
  <DropDownEdit Name="AccountCurrency" />
  <VPanel Name="Combin" />
  <RadioButton Name="Combin0" />
  <RadioButton Name="Combin1" />
  <RadioButton Name="Combin2" />
  <RadioButtonList Name="isContain" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
