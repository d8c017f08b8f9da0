<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <VPanel Name="schemevp" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <Label Name="hintLabel" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="SaveData runs first" />
</Form>
