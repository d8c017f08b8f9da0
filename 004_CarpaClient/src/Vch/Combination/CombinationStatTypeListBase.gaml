<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="priceMode" DataField="priceMode" />
  <HiddenField Name="limitCostPrice" />
  <HiddenField Name="Displaydopreferencemoney" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <XWGrid Name="grid">
    <Column DataField="preferencemoney" />
    <Column DataField="entrycode" />
    <Column DataField="basefullname" />
    <Column DataField="baseqty" />
    <Column DataField="customassist" />
    <Column DataField="unitRelation" />
    <Column DataField="fuzhuqty" />
    <Column DataField="costprice" />
    <Column DataField="sum_costtotal" />
    <Column DataField="sum_maoli" />
    <Column DataField="sum_maolilu" />
    <Column DataField="maoli_qz" />
    <Column DataField="pjlirun" />
    <Column DataField="giftprice" />
    <Column DataField="giftcosttotal" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnCon" Text="doConfirm" />
  <HSpacer Name="printPanne2" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
