<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="userCode" DataField="userCode" />
  <HiddenField Name="fullName" DataField="fullName" />
  <HiddenField Name="priceMode" DataField="priceMode" />
  <HiddenField Name="limitCostPrice" />
  <HiddenField Name="Displaydopreferencemoney" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
    <Column DataField="giftprice" />
    <Column DataField="giftcosttotal" />
    <Column DataField="entrycode" />
    <Column DataField="basefullname" />
    <Column DataField="baseqty" />
    <Column DataField="customassist" />
    <Column DataField="unitRelation" />
    <Column DataField="fuzhuqty" />
    <Column DataField="accountqty" />
    <Column DataField="costprice" />
    <Column DataField="sum_costtotal" />
    <Column DataField="sum_maoli" />
    <Column DataField="sum_maolilu" />
    <Column DataField="maoli_qz" />
    <Column DataField="pjlirun" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
    <Column DataField="preferencemoney" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnPrice" Text="doPrice" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnMonth" Text="doMonth" />
  <Button Name="btnSaleTotalDetail" Text="doSaleTotalDetail" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnOrder" Text="doOrder" />
  <Button Name="btnpreferencemoney" Text="dopreferencemoney" />
  <Button Name="btnShowZero" Text="显示销售为零" />
</Form>
