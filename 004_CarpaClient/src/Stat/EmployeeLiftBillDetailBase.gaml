<Form>
  <HiddenField Name="billType" DataField="billType" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnBillType" Text="处理 “单据类型” 的单击事件" />
  <Button Name="__button1" Text='处理 “单据" 的单击事件' />
</Form>
