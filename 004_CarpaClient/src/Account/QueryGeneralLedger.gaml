<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="AtypeId" />
  <DropDownEdit Name="cid" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <Button Name="defaultScheme" />
  <OkButton Name="__okButton1" Text="doConfirm" />
</Form>
