<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="点击过滤按钮" />
  <Button Name="__button2" Text="点击显示单据按钮" />
</Form>
