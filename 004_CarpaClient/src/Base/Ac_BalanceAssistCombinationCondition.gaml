<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="AsNidName" />
  <XWSelectorEdit Name="Acs" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="FPeriodStart" DataField="FPeriodStart" />
  <DropDownEdit Name="FPeriodEnd" DataField="FPeriodEnd" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="表格方案-确定按钮" />
</Form>
