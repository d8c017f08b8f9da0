<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="atype" />
  <XWSelectorEdit Name="aacategory" />
  <XWSelectorEdit Name="aacategorypro" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="IsBalanceNull" />
  <CheckBox Name="IsProNull" />
  <CheckBox Name="IsShowNotPost" />
  <CheckBox Name="IsBalanceNot" />
  <CheckBox Name="IsProNot" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
