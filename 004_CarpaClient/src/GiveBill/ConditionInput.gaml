<Form>
  <HiddenField Name="flag" DataField="flag" />
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="dealbtype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确认按钮单击事件" />
</Form>
