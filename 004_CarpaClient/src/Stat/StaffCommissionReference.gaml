<Form>
  <HiddenField Name="billType" DataField="billType" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="btnBillType" Text="选择单据类型弹出窗口" />
  <Button Name="__button2" Text="doLiftMx" />
</Form>
