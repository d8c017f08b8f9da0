<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <DropDownEdit Name="accurrency" />
  <RadioButton Name="skl" />
  <RadioButton Name="fkl" />
  <RadioButton Name="wjs" />
  <RadioButton Name="yjs" />
  <RadioButton Name="all" />
  <CheckBox Name="IncludeQc" DataField="IncludeQc" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
