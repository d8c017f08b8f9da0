<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="strStockList" />
  <HPanel Name="HPanel" />
  <TextLabel Name="strhint" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="shownozero" Text="显示/隐藏无库存" />
  <Button Name="showzero" Text="doShowZero" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doShowDetail" />
  <Button Name="__button4" Text="doSelectStock" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="doDistribute" />
  <MenuItem Name="__menuItem2" Text="doDistribute" />
  <Button Name="pcmxBtn" Text="doPcMx" />
  <Button Name="__button5" Text="doPtypeQuery" />
</Form>
