<Form>
  <HiddenField Name="strStockList" DataField="strStockList" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="serialdate" DataField="serialdate" />
  <HiddenField Name="showzeroHd" DataField="showzeroHd" />
  <HiddenField Name="sCostPrice" />
  <HPanel Name="HPanel" />
  <TextLabel Name="txtKtype" />
  <TextLabel Name="txtEndDate" />
  <TextLabel Name="txtStype" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="shownozero" Text="doShowNoZero" />
  <Button Name="showzero" Text="doShowZero" />
  <Button Name="__button1" Text="排序" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doSelectStock" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="doDistribute" />
  <MenuItem Name="__menuItem2" Text="doDistribute" />
  <Button Name="pcmxBtn" Text="批次明细" />
  <Button Name="__button4" Text="doQuerySerial" />
  <Button Name="__button5" Text="doShowHistory" />
  <Button Name="__button6" Text="doShowPriceType" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem3" Text="doShowHint" />
  <MenuItem Name="pcBtn" Text="批次明细" />
  <MenuItem Name="__menuItem4" Text="货位明细" />
  <MenuItem Name="__menuItem5" Text="商品自由项明细" />
  <MenuItem Name="__menuItem6" Text="doSelectGoodsNumber" />
  <MenuItem Name="__menuItem7" Text="doPtypeQuery" />
</Form>
