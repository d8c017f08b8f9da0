<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="pretext" />
  <Label Name="pretotal" DataField="pretotal" />
  <Label Name="npretext" />
  <Label Name="npretotal" DataField="npretotal" />
  <Label Name="cfullname" DataField="cfullname" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="btnQuery" Text="查询" />
  <Button Name="btnHiddenZero" Text="隐藏余额为零的记录" />
  <Button Name="btnShowZero" Text="显示余额为零的记录" />
  <Button Name="btnShowAnotherBill" Text="显示往来方明细" />
  <Button Name="__button1" Text="查看单据" />
  <Button Name="btnExplan" Text="与往来方对账" />
</Form>
