<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnSearch" Text="查看到期卡类型" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
</Form>
