<Form>
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="showptypeinfo" DataField="showptypeinfo" />
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="ktypename1" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="TitleLabel" />
  <TextLabel Name="strhint" />
  <TextLabel Name="pty" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="ReportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="列选择事件【大数据列检查计算】" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnHiddenZero" Text="过滤库存为零商品" />
  <Button Name="btnFullName" Text="根据商品名称排序" />
  <Button Name="btnUserCode" Text="根据商品编码排序" />
  <Button Name="__button1" Text="商品流水帐" />
  <Button Name="__button2" Text="商品库存分布" />
  <Button Name="__button3" Text="仓库查询" />
  <Button Name="BtnSeExpress" Text="打开公式计算" />
  <Button Name="BtnShowUnit" Text="双单位、基础单位切换" />
  <Button Name="__button4" Text="doDetail" />
  <Button Name="__button5" Text="销售相关设置" />
  <Button Name="BtnRecountDraftQty" Text="重算表草稿库存" />
  <Button Name="BtnRecountOrderQty" Text="订单、草稿数量重算" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem1" Text="自由项筛选" />
  <MenuItem Name="__menuItem2" Text="自由项查询" />
  <MenuItem Name="__menuItem3" Text="doShowExplain" />
</Form>
