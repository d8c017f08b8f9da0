<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="strStartDate" />
  <DateEdit Name="strEndDate" />
  <VSpacer Name="vstype" />
  <XWSelectorEdit Name="ptypeFullName" />
  <DropDownEdit Name="spglzt" />
  <DropDownEdit Name="sczt" />
  <DropDownEdit Name="sfdmf" />
  <DropDownEdit Name="dmzfzt" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
