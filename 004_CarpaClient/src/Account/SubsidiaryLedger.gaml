<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="period" DataField="period" />
  <TextLabel Name="billdatetime" DataField="billdatetime" />
  <TextLabel Name="currency" DataField="currency" />
  <TextLabel Name="selectedaccount" />
  <TreeView Name="tree" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="reportPrint" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="btnGeneral" Text="查询总账功能" />
  <Button Name="btnVoucher" Text="查看凭证" />
</Form>
