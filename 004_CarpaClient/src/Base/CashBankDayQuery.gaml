<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="StypeName" />
  <XWSelectorEdit Name="BTypeid" />
  <XWSelectorEdit Name="ETypeid" />
  <XWSelectorEdit Name="DTypeid" />
  <SelectorEdit Name="BillType" />
  <XWSelectorEdit Name="ATypeid" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
