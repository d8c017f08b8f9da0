<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="billTypeName" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <HPanel Name="HStype" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="transfertype" />
  <CheckBox Name="transfertype0" Text="采购结算成本选中" />
  <CheckBox Name="transfertype1" Text="采购结算成本选中" />
  <HPanel Name="vochercreate" />
  <RadioButton Name="vt" />
  <RadioButton Name="vt2" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
