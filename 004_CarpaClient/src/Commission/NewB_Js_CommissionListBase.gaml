<Form>
  <HiddenField Name="TypeField" />
  <HiddenField Name="ifLine" DataField="ifLine" />
  <HiddenField Name="StartDate" />
  <HiddenField Name="EndDate" />
  <HiddenField Name="IFall" />
  <Label Name="lblReport" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="qty" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="costtotal" />
    <Column DataField="costprice" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="条件录入" />
  <Button Name="__button2" Text="查分布汇总报表" />
  <Button Name="__button3" Text="doShowLine" />
  <Button Name="__button4" Text="显示明细" />
  <Button Name="__button5" Text="显示分类汇总明细" />
  <Button Name="__button6" Text="doSerial" />
</Form>
