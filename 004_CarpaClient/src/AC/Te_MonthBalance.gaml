<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <SpinEdit Name="year" />
  <SpinEdit Name="period" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="对账" />
</Form>
