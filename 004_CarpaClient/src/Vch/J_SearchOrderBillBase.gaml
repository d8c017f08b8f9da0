<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" DataField="type" />
  <Label Name="lblReport" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="输入条件查询" />
  <Button Name="load" Text="下载订单" />
  <Button Name="loadconditon" Text="按条件下载订单" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="审核历史" />
  <Button Name="__button3" Text="查看单据" />
  <Button Name="__button4" Text="订单执行情况" />
  <Button Name="btnDel" Text="doDel" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnFreeStop" Text="doFreeStop" />
  <Button Name="btnStopDetails" Text="doStopDetails" />
  <Button Name="btnCopy" Text="复制订单" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnLock" Text="锁库/解锁" />
  <Button Name="btnEditcomment" Text="doEditcomment" />
  <Button Name="btnOrderImport" Text="订单导入" />
</Form>
