<Form>
  <Label Name="repLabel" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <VPanel Name="schemevp" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Sname" />
  <XWSelectorEdit Name="Scategory" />
  <DropDownEdit Name="Currency1" />
  <Label Name="hintLabel" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
