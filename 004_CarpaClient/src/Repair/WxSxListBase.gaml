<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate1" />
  <HiddenField Name="ifall" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnMx" Text="双击打开设备明细" />
  <Button Name="btnLine" Text="双击打开设备信息" />
  <Button Name="btnSerial" Text="序列号查询" />
</Form>
