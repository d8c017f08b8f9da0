<Form>
  <Label Name="QueryTitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <HPanel Name="stype" />
  <XWSelectorEdit Name="AtypeSelector" />
  <HPanel Name="employee" />
  <XWSelectorEdit Name="EtypeSelector" />
  <HPanel Name="btype" />
  <XWSelectorEdit Name="BtypeSelector" />
  <HPanel Name="department" />
  <HPanel Name="area" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
