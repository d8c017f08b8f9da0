<Form>
  <Label Name="lbltitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="defaultScheme" />
  <OkButton Name="__okButton1" Text="确定事件" />
</Form>
