<Form>
  <XWSelectorEdit Name="ptype" />
  <RadioButton Name="zc" />
  <RadioButton Name="wx" />
  <Button Name="__button1" Text="确认" />
</Form>
