<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" DataField="type" />
  <Label Name="lblReport" />
  <cc:RFGrid Name="grid">
    <Column DataField="ntotalinmoney" />
    <Column DataField="reachdate" />
    <Column DataField="reachqty" />
    <Column DataField="noreachqty" />
    <Column DataField="reachmoney" />
    <Column DataField="noreachmoney" />
    <Column DataField="type" />
    <Column DataField="ordermoney" />
    <Column DataField="locknumber" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="开单" />
  <Button Name="btnDel" Text="doDel" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnFreeStop" Text="doFreeStop" />
  <Button Name="btnStopDetails" Text="doStopDetails" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnLock" Text="锁库/解锁" />
  <Button Name="btnEditcomment" Text="doEditcomment" />
</Form>
