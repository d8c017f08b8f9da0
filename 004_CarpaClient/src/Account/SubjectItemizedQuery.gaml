<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="AtypeId" />
  <XWSelectorEdit Name="rmetype" />
  <XWSelectorEdit Name="dacvouchergroup" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <DropDownEdit Name="Fyear" />
  <RadioButton Name="Period" Text="doChange" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <RadioButton Name="BillDate" Text="doChange" />
  <DateEdit Name="BilldateStart" DataField="BilldateStart" />
  <DateEdit Name="BilldateEnd" />
  <TextEdit Name="NoStart" />
  <TextEdit Name="NoEnd" />
  <Button Name="defaultScheme" />
  <OkButton Name="__okButton1" Text="doConfirm" />
</Form>
