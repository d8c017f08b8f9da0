<Form>
  <HiddenField Name="pcid" />
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startData" />
  <DateEdit Name="endData" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
