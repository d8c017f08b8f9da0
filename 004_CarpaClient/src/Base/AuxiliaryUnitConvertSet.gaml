<Form>
  <HiddenField Name="ReturnData" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="Confirm" Text="点击确定按钮后触发的操作" />
</Form>
