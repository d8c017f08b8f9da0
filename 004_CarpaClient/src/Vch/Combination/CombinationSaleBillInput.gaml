<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="startdate1" DataField="startdate1" />
  <DateEdit Name="enddate1" DataField="enddate1" />
  <HPanel Name="PanalStype" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <DropDownEdit Name="cid" DataField="cid" />
  <DropDownEdit Name="shzt" />
  <DropDownEdit Name="radioname" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
