<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="PanalStype" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <DropDownEdit Name="billState" />
  <CheckBox Name="rk" />
  <CheckBox Name="ck" />
  <CheckBox Name="db" />
  <CheckBox Name="yh" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
