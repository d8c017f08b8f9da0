<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="doFullReportBeforeExecute" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowLine" />
  <Button Name="__button2" Text="查询操作" />
  <Button Name="__button3" Text="doshowformat" />
  <Button Name="btnorderby" Text="doorderyby" />
</Form>
