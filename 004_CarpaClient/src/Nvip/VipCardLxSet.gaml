<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text='The edit page takes "A" for add and "M" for modify in ntype' />
  <Button Name="__button2" Text="doMod" />
  <Button Name="__button3" Text="doDel" />
</Form>
