<Form>
  <HiddenField Name="isInit" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="beginDate" />
  <DateEdit Name="endDate" />
  <DropDownEdit Name="ddlType" />
  <XWSelectorEdit Name="bankId" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
