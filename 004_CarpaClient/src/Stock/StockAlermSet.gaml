<Form>
  <HiddenField Name="Displaystop" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="商品多选筛选框变化" />
  <Button Name="__button2" Text="商品多选" />
  <Button Name="__button3" Text="设置批量库存报警" />
  <Button Name="__button4" Text="设置明细库存报警" />
  <Button Name="btnstop" Text="btnstopClick" />
  <Button Name="btnImport" Text="doImport" />
  <Button Name="btnSetStock" Text="按仓库设置库存上下限界面" />
</Form>
