<Form>
  <HiddenField Name="queryParam" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="add" Text="doAdd" />
  <Button Name="__button1" Text="doModify" />
  <Button Name="__button2" Text="doDelete" />
  <Button Name="__button3" Text="doTransfer" />
  <Button Name="__button4" Text="doQuery" />
  <Button Name="__button5" Text="共享客户的方法" />
</Form>
