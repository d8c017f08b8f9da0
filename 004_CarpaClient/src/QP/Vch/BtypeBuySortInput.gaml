<Form>
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
