<Form>
  <HiddenField Name="ReturnData" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
  </XWGrid>
  <Button Name="Confirm" Text="doConfirm" />
</Form>
