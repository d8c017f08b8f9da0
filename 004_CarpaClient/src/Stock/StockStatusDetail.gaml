<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <TextLabel Name="stocklb" />
  <TextLabel Name="curTotal" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="设置表格排序" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
