<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <TimeEdit Name="StartTime" />
  <TimeEdit Name="EndTime" />
  <CheckBox Name="TimeEnable" Text="时间选项" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="posFullName" />
  <XWSelectorEdit Name="EFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定" />
</Form>
