<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <SpeedButton Name="ShowQueryButton" Text="doShowQueryButton" />
  <HPanel Name="hpIsShowQuery" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doSubmit" />
</Form>
