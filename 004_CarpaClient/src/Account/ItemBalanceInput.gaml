<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <DropDownEdit Name="itemclassify" />
  <SelectorEdit Name="item" />
  <SpinEdit Name="level" DataField="level" />
  <CheckBox Name="all" Text="DoCheckAll" />
  <CheckBox Name="noshow" />
  <Button Name="defaultScheme" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
