<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="搜索方法" />
  <Button Name="Add" Text="添加" />
  <Button Name="delete" Text="Delete" />
</Form>
