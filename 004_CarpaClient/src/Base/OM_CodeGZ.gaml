<Form>
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <Label Name="previewString" />
  <Button Name="__button1" Text="Rebuilds the preview from scratch in grid order" />
  <Button Name="__button2" Text="doSave" />
</Form>
