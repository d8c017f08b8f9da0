<Form>
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Lanvato" />
  <Button Name="btnRefresh" Text="刷新数据" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <HSpacer Name="printPannel" />
  <XWPrintButton Name="printAll" Text="打印按钮实现方法" />
  <Button Name="btnModify" Text="修改按纽事件" />
  <Button Name="btnCopy" Text="复制按纽事件" />
  <Button Name="btnImport" Text="导入信用额度记录" />
</Form>
