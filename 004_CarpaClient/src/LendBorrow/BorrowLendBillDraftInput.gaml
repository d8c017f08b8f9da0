<Form>
  <HiddenField Name="emp" />
  <HiddenField Name="btype" DataField="btype" />
  <HiddenField Name="stock" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="listItem1" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="shzt" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="保存" />
</Form>
