<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <RadioButton Name="spl" />
  <RadioButton Name="jtsp" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="Checks that the query returns any rows before opening the report or returning to its" />
</Form>
