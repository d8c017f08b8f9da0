<Form>
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <VPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" />
  <CheckBox Name="chk" />
  <CheckBox Name="chj" />
</Form>
