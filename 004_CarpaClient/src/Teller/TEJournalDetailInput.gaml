<Form>
  <HiddenField Name="IsCash" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="TeAtype" />
  <XWSelectorEdit Name="Batypeid" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <DropDownEdit Name="AccountCurrency" />
  <XWSelectorEdit Name="Teller" />
  <XWSelectorEdit Name="accFullName" />
  <NumberEdit Name="txtFrom" />
  <NumberEdit Name="txtTo" />
  <DropDownEdit Name="SourceType" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
