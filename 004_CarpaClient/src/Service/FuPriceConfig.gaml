<Form>
  <PageControl Name="page" />
  <XWGrid Name="Grid1">
    <TextColumn Name="__卍Grid1卍textColumn1" />
    <RowDeleteColumn Name="__卍Grid1卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="xsjg" Text="The clicked button's name picks the scheme" />
  <Button Name="btnUp" Text="Swaps the selected row with the one above and moves the selection with it" />
  <Button Name="btnDown" Text="Mirror of doUpSale for moving down" />
  <XWGrid Name="Grid2">
    <TextColumn Name="__卍Grid2卍textColumn1" />
    <RowDeleteColumn Name="__卍Grid2卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="xjzk" Text="The clicked button's name picks the scheme" />
  <Button Name="btnUp1" Text="The other schemes swap the same way but have no pinned entry" />
  <Button Name="btnDown1" Text="doDownSaleD" />
  <XWGrid Name="Grid4">
    <TextColumn Name="__卍Grid4卍textColumn1" />
    <RowDeleteColumn Name="__卍Grid4卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="cgjg" Text="The clicked button's name picks the scheme" />
  <Button Name="btnUp2" Text="doUpBuy" />
  <Button Name="btnDown2" Text="doDownBuy" />
  <XWGrid Name="Grid5">
    <TextColumn Name="__卍Grid5卍textColumn1" />
    <RowDeleteColumn Name="__卍Grid5卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="cgzk" Text="The clicked button's name picks the scheme" />
  <Button Name="btnUp3" Text="doUpBuyD" />
  <Button Name="btnDown3" Text="doDownBuyD" />
  <XWGrid Name="Grid3">
    <TextColumn Name="__卍Grid3卍textColumn1" />
    <RowDeleteColumn Name="__卍Grid3卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="scccl" Text="The clicked button's name picks the scheme" />
  <Button Name="btnUp4" Text="doUpDX" />
  <Button Name="btnDown4" Text="doDownDX" />
  <Button Name="__button1" Text="Validates every scheme in grid order and stops at the first problem" />
</Form>
