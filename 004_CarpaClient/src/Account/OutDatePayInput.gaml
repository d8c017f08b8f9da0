<Form>
  <HiddenField Name="btypeall" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <NumberEdit Name="tqyj" DataField="tqyj" />
  <XWSelectorEdit Name="billTypeName" />
  <CheckBox Name="IncludeQc" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定的事件" />
</Form>
