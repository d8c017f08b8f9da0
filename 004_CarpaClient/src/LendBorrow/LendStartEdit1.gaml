<Form>
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <Column DataField="itemid" />
    <Column DataField="goodsnumber" />
  </XWGrid>
  <ExpandablePageControl Name="BorrowSerialPanel" />
  <Run Name="BorrowSerialPanelRunner" />
  <XWGrid Name="LendGrid">
    <XWNumberColumn Name="__卍LendGrid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍LendGrid卍xWNumberColumn2" />
    <SelectorColumn Name="__卍LendGrid卍selectorColumn1" />
    <Column DataField="itemid" />
    <Column DataField="goodsnumber" />
  </XWGrid>
  <ExpandablePageControl Name="LendSerialPanel" />
  <Run Name="LendSerialPanelRunner" />
  <Button Name="btnOk" Text="btnOkClick" />
</Form>
