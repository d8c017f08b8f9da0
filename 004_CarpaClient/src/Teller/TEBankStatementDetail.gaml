<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="BankAccount" />
  <Label Name="Sfullname" />
  <Label Name="BAfullname" />
  <Label Name="BankAccountNo" />
  <Label Name="Afullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="__button1" Text="查询按钮条层过滤条件" />
  <Button Name="Add" Text="添加按钮条层事件" />
  <Button Name="Modify" Text="编辑按钮条层事件" />
  <Button Name="Delete" Text="删除按钮条层事件" />
</Form>
