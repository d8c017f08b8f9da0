<Form>
  <DateEdit Name="startdate" />
  <TimeEdit Name="starttime" />
  <DateEdit Name="enddate" />
  <TimeEdit Name="endtime" />
  <DropDownEdit Name="wdName" />
  <DropDownEdit Name="BusinessState" />
  <Button Name="doOk" Text="查询操作" />
</Form>
