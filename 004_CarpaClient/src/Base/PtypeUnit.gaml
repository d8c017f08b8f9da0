<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="Mod" Text="doMod" />
  <Button Name="Del" Text="doDel" />
</Form>
