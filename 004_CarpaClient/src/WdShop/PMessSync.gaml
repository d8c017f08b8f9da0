<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="typePath" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:RFGrid>
  <Button Name="btnSync" Text="商品同步" />
  <Button Name="btnDelete" Text="删除商品" />
  <Button Name="btnDisplayAllGoods" Text="显示所有商品" />
  <Button Name="btnDisplayNoGoods" Text="显示网店商品" />
  <Button Name="__button1" Text="导入商品窗口" />
</Form>
