<Form>
  <XWGrid Name="grid">
    <Column DataField="ratypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnRed" Text="查看红冲" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="查单" />
</Form>
