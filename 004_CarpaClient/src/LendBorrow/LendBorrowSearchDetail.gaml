<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="bfullname" />
  <Label Name="pfullname" />
  <Label Name="headmoney" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnshowbill" Text="doShowBill" />
</Form>
