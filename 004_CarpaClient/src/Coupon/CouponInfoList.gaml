<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <HSpacer Name="printPannel" />
  <Button Name="btnCopyNew" Text="复制新增" />
  <Button Name="btnNew" Text="新增" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnDel" Text="删除" />
  <Button Name="btnExclude" Text="作废" />
  <Button Name="btnConvertExclude" Text="反作废" />
  <Button Name="__button1" Text="输入按钮" />
</Form>
