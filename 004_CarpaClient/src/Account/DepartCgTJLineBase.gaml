<Form>
  <HPanel Name="StypePanal" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <Label Name="Date" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="点击日期范围执行参照" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
