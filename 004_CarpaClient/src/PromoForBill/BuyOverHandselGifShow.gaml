<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <CheckBox Name="AccumulatedProfits" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <TextLabel Name="TotalMoney" />
  <TextLabel Name="lblGiftsType" />
  <TextLabel Name="GiftsType" />
  <Button Name="__button1" Text="【赠品弹窗】确定按钮" />
</Form>
