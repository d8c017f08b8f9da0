<Form>
  <HiddenField Name="PriceType" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="OnOkClick" />
</Form>
