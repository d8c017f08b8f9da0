<Form>
  <PageControl Name="pgBody" />
  <TabPage Name="tabpage" />
  <HPanel Name="hpHead" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <TextEdit Name="PosName" />
  <Button Name="__button1" Text="同步单据" />
  <XWGrid Name="grid" />
  <TabPage Name="tabpage1" />
  <HPanel Name="hpHead1" />
  <DateEdit Name="startdate1" />
  <DateEdit Name="enddate1" />
  <XWSelectorEdit Name="Branch1" />
  <DropDownEdit Name="BillType" />
  <TextEdit Name="PosName1" />
  <Button Name="__button2" Text="同步单据" />
  <XWGrid Name="grid1" />
  <Button Name="__button3" Text="全选" />
  <Button Name="__button4" Text="反选" />
  <Button Name="PosBtn" Text="内部结存 订单结存 事件" />
  <ReportAction Name="Report" />
</Form>
