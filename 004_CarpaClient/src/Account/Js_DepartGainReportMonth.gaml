<Form>
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="dfullname" DataField="dfullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="显示带有所辖门店的输入框" />
</Form>
