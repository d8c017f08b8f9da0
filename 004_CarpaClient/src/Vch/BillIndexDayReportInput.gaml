<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="billTypeName" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="dealFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <CheckBox Name="dx" DataField="dx" />
  <CheckBox Name="yh" DataField="yh" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
