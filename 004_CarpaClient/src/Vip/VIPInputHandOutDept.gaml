<Form>
  <XWSelectorEdit Name="HandOutDept" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <Button Name="__button1" Text="btnClick" />
</Form>
