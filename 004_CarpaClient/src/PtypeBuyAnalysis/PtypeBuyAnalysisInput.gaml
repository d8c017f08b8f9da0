<Form>
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <VSpacer Name="vstype" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="pttypeFullName" />
  <CheckBox Name="rk" />
  <CheckBox Name="th" />
  <CheckBox Name="hh" />
  <CheckBox Name="dj" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
