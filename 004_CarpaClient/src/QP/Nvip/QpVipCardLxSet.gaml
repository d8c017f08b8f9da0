<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doCopyAdd" />
  <Button Name="__button3" Text="doMod" />
  <Button Name="__button4" Text="A type that a card setting uses is not deleted" />
</Form>
