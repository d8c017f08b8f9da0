<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="点击查询后调转确定按钮" />
</Form>
