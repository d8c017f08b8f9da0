<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="增加" />
  <Button Name="__button2" Text="修改" />
  <Button Name="__button3" Text="删除" />
</Form>
