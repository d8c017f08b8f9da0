<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <Label Name="searchName" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DateEdit Name="qx1" DataField="qx1" />
  <DateEdit Name="qx2" DataField="qx2" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="kTypeName" />
  <XWSelectorEdit Name="billTypeName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
