<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" DataField="type" />
  <Label Name="lbltitle" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="reachqty" />
    <Column DataField="reachdate" />
    <Column DataField="stypeid" />
    <Column DataField="dealbtypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="输入条件查询" />
  <Button Name="DelayAlert" Text="延期预警" />
  <Button Name="CancelAlert" Text="撤销提示" />
  <Button Name="ResetAlert" Text="重置预警" />
  <Button Name="ShowBill" Text="审核单据查看" />
</Form>
