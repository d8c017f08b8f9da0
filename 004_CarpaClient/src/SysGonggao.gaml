<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="StypeName" />
  <XWSelectorEdit Name="Employee" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
