<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doMod" />
  <Button Name="__button3" Text="doDel" />
  <Button Name="__button4" Text="Opens the points rules page modally" />
</Form>
