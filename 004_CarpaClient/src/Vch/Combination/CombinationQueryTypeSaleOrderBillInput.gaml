<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="inputStartDate" />
  <DateEdit Name="inputEndDate" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="PanalStype" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <DropDownEdit Name="cid" />
  <DropDownEdit Name="shzt" />
  <DropDownEdit Name="radioname" />
  <DropDownEdit Name="cgzk" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="点击确定" />
</Form>
