<Form>
  <HiddenField Name="sorttype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="显示单据" />
  <Button Name="__button2" Text="排序" />
  <Button Name="__button3" Text="自定义过滤" />
</Form>
