<Form>
  <HiddenField Name="HFIsVisibleDis" />
  <VPanel Name="StockDis" />
  <PageControl Name="pcStock2" />
  <TabPage Name="tpStock2" />
  <XWGrid Name="GridStock2" />
  <TabPage Name="tpVirtualStock2" />
  <XWGrid Name="GridVirtualStock2" />
  <HPanel Name="hpUnit" />
  <RadioButtonList Name="rblUnit" />
  <XWGrid Name="Grid">
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <SelectorColumn Name="__卍Grid卍selectorColumn2" />
    <NumberColumn Name="__卍Grid卍numberColumn1" />
    <Column DataField="packusercode" />
    <Column DataField="packname" />
    <Column DataField="packqty" />
  </XWGrid>
  <PageControl Name="pcStock" />
  <TabPage Name="tpStock" />
  <XWGrid Name="GridStock" />
  <TabPage Name="tpVirtualStock" />
  <XWGrid Name="GridVirtualStock" />
  <HPanel Name="btnHPanel" />
  <Button Name="btnStockDis" Text="IsVisibleStockDis" />
  <Button Name="btnStockGroup" Text="The Ok handler is attached after ExecuteModal returns" />
  <Button Name="btnOk" Text="Emits one return line for each non-null size cell of each row" />
</Form>
