<Form>
  <Label Name="repLabel" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <VPanel Name="schemevp" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Sname" />
  <XWSelectorEdit Name="Scategory" />
  <DropDownEdit Name="Currency1" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
