<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="period" DataField="period" />
  <TextLabel Name="currency" DataField="currency" />
  <TextLabel Name="selectedaccount" />
  <TreeView Name="tree" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="reportPrint" />
  <Button Name="btnVoucher" Text="Shares the checks and parameters of the row double-click handler" />
</Form>
