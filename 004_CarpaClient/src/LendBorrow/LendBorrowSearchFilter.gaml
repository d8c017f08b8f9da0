<Form>
  <HiddenField Name="emp" />
  <HiddenField Name="btype" DataField="btype" />
  <HiddenField Name="stock" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确认" />
</Form>
