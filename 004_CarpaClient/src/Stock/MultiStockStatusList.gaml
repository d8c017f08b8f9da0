<Form>
  <HiddenField Name="strStockList" />
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="startdate" DataField="startdate" />
  <TextLabel Name="strhint" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="DoSelect" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowDetail" />
  <Button Name="__button2" Text="doShowLine" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="doDistribute" />
  <MenuItem Name="__menuItem2" Text="doDistribute" />
  <Button Name="pcMxBtn" Text="查看批次详情" />
  <Button Name="__button3" Text="浮动窗口" />
  <Button Name="__button4" Text="选择仓库查询" />
  <Button Name="__button5" Text="过滤项目数据" />
  <Button Name="__button6" Text="自定义查询" />
  <Button Name="__button7" Text="doShowStockName" />
</Form>
