<Form>
  <Label Name="repLabel" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <VPanel Name="schemevp" />
  <SpeedButton Name="showScheme" />
  <RadioButtonList Name="BillType" DataField="BillType" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="Sname" />
  <XWSelectorEdit Name="Scategory" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="Writes the chosen bill type index" />
</Form>
