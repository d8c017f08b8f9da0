<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="ptypecategory" />
  <DropDownEdit Name="billState" />
  <CheckBox Name="psd" />
  <CheckBox Name="thd" />
  <CheckBox Name="ysd" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定" />
</Form>
