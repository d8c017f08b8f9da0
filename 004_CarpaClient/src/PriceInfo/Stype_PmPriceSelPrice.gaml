<Form>
  <Label Name="repLabel" />
  <RadioButtonList Name="rad" />
  <XWSelectorEdit Name="stypeid" DataField="stypeid" />
  <Button Name="__button1" Text="选价" />
</Form>
