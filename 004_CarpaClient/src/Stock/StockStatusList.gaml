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
  <XWGrid Name="grid">
    <Column DataField="lockqty" />
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="筛选内容" />
  <Button Name="btnZeroToggle" Text="显示库存为零的商品" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="显示商品详情" />
  <Button Name="__button2" Text="显示线路" />
  <Button Name="__button3" Text="自定义商品" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="doDistribute" />
  <MenuItem Name="__menuItem2" Text="doDistribute" />
  <Button Name="__button4" Text="查看历史结存" />
  <Button Name="__button5" Text="选择价格查看方式" />
  <Button Name="__button6" Text="序列号档案查询" />
  <Button Name="btnShowStopped" Text="停用商品是否显示" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem3" Text="显示库存为零的商品提示" />
  <MenuItem Name="pcBtn" Text="查看批次详情" />
  <MenuItem Name="__menuItem4" Text="仓库选择" />
  <MenuItem Name="__menuItem5" Text="基本信息" />
  <MenuItem Name="__menuItem6" Text="基本信息" />
  <MenuItem Name="__menuItem7" Text="基本信息" />
</Form>
