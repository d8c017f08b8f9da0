<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="EtypeSelector" />
  <XWSelectorEdit Name="BtypeSelector" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="返回单据录入界面" />
</Form>
