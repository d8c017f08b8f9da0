<Form>
  <Label Name="titleLb" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <CheckBox Name="checkcargo" Text="oncheckcargo" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeSelecotr" />
  <XWSelectorEdit Name="ktypeSelector" />
  <XWSelectorEdit Name="cargoptype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
