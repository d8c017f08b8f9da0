<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="view" Text="doView" />
  <Button Name="add" Text="doAdd" />
  <Button Name="edit" Text="doEdit" />
  <Button Name="del" Text="doDel" />
</Form>
