<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnSearch" Text="搜索" />
  <Button Name="btnSendMessage" Text="留言" />
</Form>
