<Form>
  <RadioButtonList Name="VchType" />
  <Button Name="__button1" Text="DoOk" />
</Form>
