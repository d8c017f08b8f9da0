<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <HiddenField Name="hidunion" />
  <Button Name="btnInput" Text="查询条件" />
  <Button Name="btnAdd" Text="新增提成单" />
  <Button Name="btnView" Text="查看提成单" />
  <Button Name="btnUpdate" Text="修改提成单" />
  <Button Name="btnDelete" Text="删除提成单" />
  <Button Name="btnHide" Text="隐藏" />
  <Button Name="btnCheck" Text="过账提成单" />
  <Button Name="RevPass" Text="反过账提成单" />
  <Button Name="btnGenerate" Text="生成凭证" />
</Form>
