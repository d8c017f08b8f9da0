<Form>
  <TextLabel Name="txtStartDate" />
  <TextLabel Name="txtEndDate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="排序选定的列" />
  <Button Name="__button2" Text="单据跳转" />
  <Button Name="btnRed" Text="显示红冲单据" />
</Form>
