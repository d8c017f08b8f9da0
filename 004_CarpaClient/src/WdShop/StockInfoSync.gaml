<Form>
  <Label Name="typePath" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnSync" Text="同步按钮事件" />
  <Button Name="btnDelete" Text="删除按钮事件" />
  <Button Name="btnHStockSync" Text="上传库存按钮事件" />
  <Button Name="btnDStockSync" Text="下载库存按钮事件" />
  <Button Name="btnDisplayAllStock" Text="显示/全部仓库" />
  <Button Name="btnSerialSync" Text="同步仓库序列号" />
</Form>
