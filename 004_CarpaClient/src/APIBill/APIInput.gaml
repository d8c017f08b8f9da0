<Form>
  <Label Name="titleLb" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="timePanel" />
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <TextEdit Name="appid" />
  <TextEdit Name="CompanyName" />
  <TextEdit Name="ContactName" />
  <TextEdit Name="ContactNum" />
  <CheckBoxList Name="BillState" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="Opens the audit list with this form's data as its params" />
</Form>
