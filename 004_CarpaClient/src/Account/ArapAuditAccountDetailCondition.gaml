<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="CPanel" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="IsDetail" DataField="IsDetail" />
  <CheckBox Name="IsAccountDate" DataField="IsAccountDate" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doBtn" />
</Form>
