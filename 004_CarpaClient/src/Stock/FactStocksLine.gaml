<Form>
  <HiddenField Name="strStockList" DataField="strStockList" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="serialdate" DataField="serialdate" />
  <HiddenField Name="showzeroHd" DataField="showzeroHd" />
  <HPanel Name="HPanel" />
  <TextLabel Name="strhint" DataField="strhint" />
  <TextLabel Name="selectstype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="shownozero" Text="doShowNoZero" />
  <Button Name="showzero" Text="doShowZero" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doShowDetail" />
  <Button Name="__button4" Text="库存选择框选择仓库" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="库存分布情况查询" />
  <MenuItem Name="__menuItem2" Text="库存分布情况查询" />
  <Button Name="__button5" Text="doPtypeQuery" />
  <Button Name="__button6" Text="doQuerySerial" />
</Form>
