<Form>
  <HiddenField Name="strStockList" DataField="strStockList" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="serialdate" DataField="serialdate" />
  <HiddenField Name="showzeroHd" DataField="showzeroHd" />
  <HPanel Name="HPanel" />
  <TextLabel Name="strhint" DataField="strhint" />
  <TextLabel Name="selectstype" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="显示提示" />
  <Button Name="shownozero" Text="显示全部库存" />
  <Button Name="showzero" Text="隐藏零库存" />
  <Button Name="__button2" Text="排序" />
  <Button Name="__button3" Text="方案过滤" />
  <Button Name="__button4" Text="查看明细账" />
  <Button Name="__button5" Text="选择库存" />
  <PopupMenu Name="DISDropDown" />
  <MenuItem Name="__menuItem1" Text="分布查询" />
  <MenuItem Name="__menuItem2" Text="分布查询" />
  <Button Name="pcmxBtn" Text="查看批次详情" />
  <Button Name="__button6" Text="大类筛选载入的时候填充数据" />
  <Button Name="__button7" Text="双击查看流水账" />
</Form>
