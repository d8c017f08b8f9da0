<Form>
  <HiddenField Name="btypeall1" />
  <HiddenField Name="btypeall2" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="kbtype" />
  <XWSelectorEdit Name="gbtype" />
  <XWSelectorEdit Name="etypeFullName" />
  <CheckBox Name="zt" DataField="zt" />
  <RadioButton Name="getProtect" Text="保护仓" />
  <RadioButton Name="queryProtect" Text="仓库" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确认" />
</Form>
