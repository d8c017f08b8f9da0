<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnSearch" Text="查询" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
</Form>
