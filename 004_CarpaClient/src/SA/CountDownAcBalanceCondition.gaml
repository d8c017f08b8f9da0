<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="BeyondYearScheme" />
  <DropDownEdit Name="SFyear" />
  <DropDownEdit Name="SFPeriod" />
  <DropDownEdit Name="EFyear" DataField="EFyear" />
  <DropDownEdit Name="EFPeriod" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Atype" />
  <XWSelectorEdit Name="Cid" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <CheckBox Name="ShowType" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doSubmit" />
</Form>
