<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextEdit Name="Serial" />
  <Button Name="defaultScheme" />
  <Button Name="confirm" Text="查询" />
</Form>
