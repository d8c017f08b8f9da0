<Form>
  <XWGrid Name="Grid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="新增" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnSetDefault" Text="设置默认" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="停用" />
  <Button Name="btnShowStop" Text="显示停用" />
</Form>
