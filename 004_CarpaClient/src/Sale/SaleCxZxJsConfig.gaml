<Form>
  <RadioButton Name="r1" />
  <RadioButton Name="r2" />
  <RadioButton Name="r3" />
  <RadioButton Name="r4" />
  <Button Name="__button1" Text='Maps the checked radio to model "1" to "3"' />
</Form>
