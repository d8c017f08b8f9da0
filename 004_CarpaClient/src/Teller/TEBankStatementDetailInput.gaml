<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="__xWSelectorEdit1" />
  <XWSelectorEdit Name="BankAccountId" />
  <HiddenField Name="BankAccountNo" />
  <HiddenField Name="Afullname" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <DropDownEdit Name="AccountCurrency" />
  <TextEdit Name="Teller" />
  <TextEdit Name="BusinessID" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
