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
  <CheckBox Name="ls" />
  <CheckBox Name="xck" />
  <CheckBox Name="xth" />
  <CheckBox Name="xhh" />
  <CheckBox Name="dj" />
  <CheckBox Name="lsth" />
  <HPanel Name="combill" />
  <CheckBox Name="cck" />
  <CheckBox Name="cth" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
