<Form>
  <HiddenField Name="btypeall" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="rq" />
  <CheckBox Name="bhys" />
  <RadioButton Name="zy" Text="doChangeRadio" />
  <RadioButton Name="dw" Text="doChangeRadio" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
