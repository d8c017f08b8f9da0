<Form>
  <HiddenField Name="ntype" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <RadioButton Name="rad3" />
  <RadioButton Name="rad4" />
  <RadioButton Name="rad5" />
  <RadioButton Name="rad6" />
  <RadioButton Name="rad7" />
  <RadioButton Name="rad8" />
  <RadioButton Name="rad9" />
  <RadioButton Name="rad10" />
  <RadioButton Name="rad11" />
  <RadioButton Name="rad12" />
  <RadioButton Name="rad13" />
  <RadioButton Name="rad14" />
  <RadioButton Name="rad15" />
  <RadioButton Name="rad16" />
  <RadioButton Name="rad17" />
  <HSpacer Name="rad17hs" />
  <CheckBox Name="chk" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
