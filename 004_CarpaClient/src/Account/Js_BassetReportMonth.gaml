<Form>
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="账户选择" />
  <Button Name="btnToggleZero" Text="切换0值" />
  <Button Name="btnItemLevel" Text="科目级次设置" />
</Form>
