<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <XWSelectorEdit Name="stypeFullName" />
  <TextEdit Name="serial" DataField="serial" />
  <Button Name="defaultScheme" />
  <Button Name="confirm" Text="确定" />
</Form>
