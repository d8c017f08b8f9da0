<Form>
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="txtDate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="双击弹出类型选择" />
  <Button Name="btnSearchDate" Text="日期选择" />
  <Button Name="__button1" Text="帮助" />
  <Button Name="__button2" Text="查看明细" />
  <Button Name="__button3" Text="历史详细信息" />
  <Button Name="btnToggleZero" Text="切换显示" />
</Form>
