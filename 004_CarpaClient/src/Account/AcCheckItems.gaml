<Form>
  <HiddenField Name="assitemsids" />
  <HiddenField Name="returnValue" />
  <HiddenField Name="assitdata" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
</Form>
