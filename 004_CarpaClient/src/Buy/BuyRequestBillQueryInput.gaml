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
  <DropDownEdit Name="shzt" />
  <DropDownEdit Name="rbilltype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="提交事件" />
</Form>
