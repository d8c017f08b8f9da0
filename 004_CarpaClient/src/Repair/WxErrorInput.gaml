<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <Button Name="defaultScheme" />
  <Button Name="confirm" Text="Opens the repair error report with the filter values" />
</Form>
