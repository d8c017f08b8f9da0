<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lbltitle" />
  <cc:RFGrid Name="grid">
    <Column DataField="billcode" />
    <Column DataField="billDate" />
    <Column DataField="IfBargainOn" />
    <Column DataField="ndiscountPrice" />
    <Column DataField="ntotal" />
    <Column DataField="currencyfullname" />
    <Column DataField="TaxPrice" />
    <Column DataField="TaxTotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="DoSelecter" />
  <Button Name="originalBill" Text="doShowBill" />
  <Button Name="btn_showHistory" Text="doShowHistory" />
  <Button Name="__button2" Text="DoBargain" />
  <Button Name="__button3" Text="DoNoBargain" />
  <Button Name="btnDel" Text="DoDeletedOrder" />
</Form>
