<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="CouponName" />
  <TextEdit Name="CouponUserCode" />
  <CheckBox Name="zk" />
  <CheckBox Name="ck" />
  <CheckBox Name="xf" />
  <CheckBox Name="tk" />
  <CheckBox Name="xfth" />
  <CheckBox Name="xfhc" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定" />
</Form>
