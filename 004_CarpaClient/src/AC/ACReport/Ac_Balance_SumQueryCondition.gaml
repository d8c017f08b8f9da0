<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="Stype" />
  <DropDownEdit Name="Fyear" />
  <DropDownEdit Name="dropForm" DataField="dropForm" />
  <DropDownEdit Name="dropTo" DataField="dropTo" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doSubmit" />
</Form>
