<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="userCode" DataField="userCode" />
  <HiddenField Name="fullName" DataField="fullName" />
  <HiddenField Name="priceMode" DataField="priceMode" />
  <HiddenField Name="limitCostPrice" />
  <HiddenField Name="Displaydopreferencemoney" />
  <HiddenField Name="ptypecategoryid" DataField="ptypecategoryid" />
  <Label Name="lblReport" />
  <Label Name="lblData" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="重新查询" />
  <Button Name="btnOrder" Text="doOrder" />
  <Button Name="btnPrice" Text="doPrice" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnPtypeSelector" Text="Ranks within a product category" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnMonth" Text="doMonth" />
  <Button Name="btnSaleTotalDetail" Text="doSaleTotalDetail" />
  <Button Name="btnpreferencemoney" Text="dopreferencemoney" />
</Form>
