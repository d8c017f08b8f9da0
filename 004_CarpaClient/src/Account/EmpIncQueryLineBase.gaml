<Form>
  <HiddenField Name="orderCol" DataField="orderCol" />
  <HiddenField Name="orderType" DataField="orderType" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doBillSet" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="__button2" Text="doQueryCond" />
  <Button Name="__button3" Text="doOrder" />
</Form>
