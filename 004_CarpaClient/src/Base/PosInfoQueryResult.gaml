<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="posReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnView" Text="查看" />
  <Button Name="btnEdit" Text="修改" />
  <Button Name="btnQuery" Text="doQueryCond" />
  <Button Name="btnStart" Text="启用POS" />
  <Button Name="btnStop" Text="停用POS" />
  <Button Name="btnShowStopped" Text="显示停用资料" />
  <Button Name="btnDelete" Text="删除POS终端" />
  <Button Name="btnBankCardItems" Text="doSetBankCardItems" />
</Form>
