<Form>
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <RadioButton Name="rad3" />
</Form>
