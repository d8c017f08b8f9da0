<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <CheckBox Name="alltype" Text="全部类型 多选" />
  <CheckBox Name="voucher" />
  <CheckBox Name="discount" />
  <CheckBox Name="exchange" />
  <CheckBox Name="allsource" Text="全部来源 多选" />
  <CheckBox Name="selfmade" />
  <CheckBox Name="outside" />
  <CheckBox Name="allstatus" Text="全部状态 多选" />
  <CheckBox Name="save" />
  <CheckBox Name="instock" />
  <CheckBox Name="outstock" />
  <CheckBox Name="consume" />
  <CheckBox Name="invalid" />
  <Button Name="__button1" Text="确定" />
</Form>
