<Form>
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="costing" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="新增" />
  <Button Name="btnDel" Text="删除" />
  <Button Name="btnEdit" Text="修改" />
  <CloseButton Name="__closeButton1" Text="关闭窗口" />
</Form>
