<Form xmlns:cc="CarpaClient.Controls">
  <VPanel Name="filter" />
  <TextLabel Name="txtPFullnName" />
  <TextLabel Name="txtKFullnName" />
  <TextLabel Name="txtStartDate" />
  <TextLabel Name="txtEndDate" />
  <TextLabel Name="txtEFullName" />
  <TextLabel Name="txtInitalQty" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
