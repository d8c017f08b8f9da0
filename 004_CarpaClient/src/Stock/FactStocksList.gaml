<Form>
  <HiddenField Name="strStockList" />
  <HiddenField Name="showPtypeInfo" />
  <HiddenField Name="endpoint" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HiddenField Name="showKcInfo" />
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="serialdate" />
  <HiddenField Name="sCostPrice" />
  <HiddenField Name="pricetypeHd" />
  <HiddenField Name="DisplayZero" DataField="DisplayZero" />
  <TextLabel Name="strhint" />
  <TextLabel Name="selectstype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <Button Name="btnZeroToggle" Text="btnZeroToggleClick" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowDetail" />
  <Button Name="__button2" Text="条形图" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="doDistribute" />
  <MenuItem Name="__menuItem2" Text="doDistribute" />
  <Button Name="__button3" Text="进销存历史" />
  <Button Name="__button4" Text="经营历程" />
  <Button Name="__button5" Text="直接传序时簿" />
  <Button Name="btnShowStopped" Text="doshowstop" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem3" Text="doSelectStock" />
  <MenuItem Name="__menuItem4" Text="存货分布" />
  <MenuItem Name="__menuItem5" Text="doSelectFreeItem" />
  <MenuItem Name="__menuItem6" Text="doPtypeQuery" />
</Form>
