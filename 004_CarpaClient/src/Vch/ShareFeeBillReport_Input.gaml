<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="AtypeSelector" />
  <XWSelectorEdit Name="ptypeFullName" />
  <CheckBoxList Name="billstate" DataField="billstate" />
  <DropDownEdit Name="checkstate" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定按钮事件" />
</Form>
