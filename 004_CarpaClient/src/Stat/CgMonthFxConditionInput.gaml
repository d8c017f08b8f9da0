<Form>
  <HiddenField Name="flag" DataField="flag" />
  <HiddenField Name="queryType" DataField="queryType" />
  <HiddenField Name="pcid" />
  <Label Name="lblTitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <SelectorEdit Name="billType" DataField="billType" />
  <CheckBox Name="Sort" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
