<Form>
  <Label Name="lbltitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Scheme" />
  <XWSelectorEdit Name="Checke" />
  <XWSelectorEdit Name="Checker" />
  <XWSelectorEdit Name="Poster" />
  <HPanel Name="voucherPanel" />
  <Button Name="defaultScheme" />
  <OkButton Name="__okButton1" Text="doConfirm" />
</Form>
