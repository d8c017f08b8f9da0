<Form>
  <HiddenField Name="Type" />
  <HiddenField Name="ShowZero" />
  <HiddenField Name="StartDate" />
  <HiddenField Name="EndDate" />
  <HiddenField Name="IFall" />
  <Label Name="lblReport" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="qty" />
    <Column DataField="total" />
    <Column DataField="costtotal" />
    <Column DataField="price" />
    <Column DataField="costprice" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="btnShowZero" Text="doShowZero" />
  <Button Name="__button2" Text="doShowDist" />
  <Button Name="__button3" Text="doShowDetail" />
  <Button Name="__button4" Text="doShowSumDetail" />
  <Button Name="__button5" Text="doSerial" />
</Form>
