<Form>
  <RadioButtonList Name="orderBy" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
