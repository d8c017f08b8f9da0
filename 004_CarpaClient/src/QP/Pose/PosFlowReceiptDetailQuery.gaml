<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <TimeEdit Name="starttime" DataField="starttime" />
  <DateEdit Name="enddate" DataField="enddate" />
  <TimeEdit Name="endtime" DataField="endtime" />
  <CheckBox Name="ByBuisnessTime" Text="营业时间查询值改变的时候" />
  <CheckBox Name="ByBillTime" Text="销售时间查询值改变的时候" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="typestate" />
  <HPanel Name="balancestate" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
