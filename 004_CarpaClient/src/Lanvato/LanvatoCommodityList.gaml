<Form xmlns:cc="CarpaClient.Controls">
  <cc:TreeGrid Name="grid" />
  <Button Name="btnView" Text="查看商品品牌" />
  <Button Name="btnNew" Text="添加商品品牌" />
  <Button Name="btnModify" Text="修改商品品牌" />
  <Button Name="btnDel" Text="删除商品品牌" />
  <Button Name="btnshowCurrent" Text="展开当前层级" />
  <Button Name="btnshowAll" Text="展开所有层级" />
  <Button Name="Import" Text="导入按钮" />
</Form>
