<Form>
  <HiddenField Name="k" />
  <RadioButton Name="ck" />
  <RadioButton Name="rk" />
  <Button Name="__button1" Text="确定" />
</Form>
