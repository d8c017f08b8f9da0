<Form>
  <HiddenField Name="DisplayZero" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="按价格筛选商品信息" />
  <Button Name="__button2" Text="doFilterPType" />
  <Button Name="btnHiddenZero" Text="不显示零库存" />
  <Button Name="btnShowZero" Text="显示零库存" />
  <Button Name="btnZeroToggle" Text="btnZeroToggleClick" />
  <Button Name="modifyprice" Text="修改价格" />
  <Button Name="__button3" Text="批量修改" />
  <Button Name="GeneratePriceBill" Text="生成价格表" />
  <Button Name="btnImport" Text="导入" />
</Form>
