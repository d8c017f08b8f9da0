<Form>
  <TextLabel Name="txtPFullnName" />
  <TextLabel Name="txtKFullnName" />
  <TextLabel Name="txtStartDate" />
  <TextLabel Name="txtEndDate" />
  <TextLabel Name="txtEFullName" />
  <DropDownEdit Name="txtUnits" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="btnFilterPtype" Text="doFilterPtype" />
  <Button Name="__button2" Text="doConfig" />
  <Button Name="btnDetails" Text="doShowDetail" />
</Form>
