<Form>
  <XWGrid Name="grid" />
  <BarcodePrint Name="barcodePrint" />
  <Button Name="__button1" Text="单行删除操作" />
  <Button Name="__button2" Text="筛选" />
  <Button Name="__button3" Text="清空" />
  <Button Name="__button4" Text="条码打印设置" />
  <Button Name="__button5" Text="条码打印" />
</Form>
