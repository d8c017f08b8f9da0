<Form>
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <TextEdit Name="SchemeName" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="CommissionRule" />
  <XWSelectorEdit Name="ReferencePlan" />
  <TextEdit Name="Comment" />
  <DropDownEdit Name="BillState" />
  <DropDownEdit Name="UseState" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="表格方案-查询按钮" />
</Form>
