<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <XWBaseInfoColumn DataField="dealbtypeid" />
    <Column DataField="producedata" />
    <Column DataField="customassist" />
    <Column DataField="nbrcqty" />
    <Column DataField="checkename" />
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
    <Column DataField="ptotal" />
    <Column DataField="atotal" />
    <XWBaseInfoColumn DataField="ptypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnRed" Text="设置是否显示红冲掉的单据" />
  <Button Name="btnShowBill" Text="查看单据" />
  <Button Name="btnFilter" Text="过滤查询" />
  <Button Name="btnBillType" Text="单据筛选" />
</Form>
