<Form>
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="显示客户编码选择" />
  <Button Name="btnToggleZero" Text="ToggleZeroClick" />
  <Button Name="btnItemLevel" Text="ItemLevelClick" />
</Form>
