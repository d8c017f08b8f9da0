<Form>
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <RadioButton Name="rad3" />
  <Button Name="btnOk" Text="Opens the price-setting screen in the mode of the first checked radio button" />
</Form>
