<Form>
  <HiddenField Name="virtualqtysql" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="pname" />
  <XWSelectorEdit Name="kname" DataField="kname" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <NumberEdit Name="sx" />
  <CheckBox Name="virtualStock" DataField="virtualStock" />
  <RadioButton Name="rad3" />
  <RadioButton Name="rad4" DataField="rad4" />
  <RadioButton Name="rad5" />
  <RadioButton Name="rad6" />
  <Button Name="BtnSeExpress" Text="doSetExpress" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
