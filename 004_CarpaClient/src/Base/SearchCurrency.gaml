<Form>
  <XWGrid Name="CurrencyList" />
  <Button Name="__button1" Text="doOk" />
</Form>
