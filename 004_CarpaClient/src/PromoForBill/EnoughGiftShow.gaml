<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="CalculateStyle" />
  <TextLabel Name="GiftsType" />
  <CheckBox Name="AccumulatedProfits" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="送赠品" />
</Form>
