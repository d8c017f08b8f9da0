<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="vktypeFullName" />
  <XWSelectorEdit Name="vipcardtypename" />
  <CheckBox Name="Open" Text="检查查询条件   必须选择一个状态" />
  <CheckBox Name="Stop" Text="检查查询条件   必须选择一个状态" />
  <CheckBox Name="Loss" Text="检查查询条件   必须选择一个状态" />
  <XWSelectorEdit Name="etypeFullName" />
  <TextEdit Name="CkName" />
  <XWSelectorEdit Name="btypeFullName" />
  <CheckBox Name="ZeroFlag" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
