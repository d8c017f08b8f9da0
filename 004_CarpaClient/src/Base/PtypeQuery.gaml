<Form>
  <RadioButtonList Name="stopbuy" />
  <RadioButtonList Name="stopuse" />
  <Button Name="__button1" Text="The result is taken on OK" />
</Form>
