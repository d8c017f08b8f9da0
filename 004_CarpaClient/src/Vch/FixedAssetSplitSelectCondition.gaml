<Form>
  <Label Name="QueryTitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="dataLable" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stype" />
  <XWSelectorEdit Name="StypeName" />
  <HPanel Name="handlers" />
  <XWSelectorEdit Name="Handlers" />
  <HPanel Name="splittype" />
  <DropDownEdit Name="SType" />
  <TextEdit Name="CarNo" />
  <TextEdit Name="CarName" />
  <DropDownEdit Name="DStatus" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定" />
</Form>
