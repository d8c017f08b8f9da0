<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="DoCreateBill" />
</Form>
