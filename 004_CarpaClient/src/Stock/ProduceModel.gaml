<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="__button3" Text="doCopy" />
  <Button Name="__button4" Text="doMod" />
  <Button Name="__button5" Text="doDel" />
  <Button Name="__button6" Text="doDraft" />
</Form>
