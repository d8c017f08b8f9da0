<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="fullname" />
  <HPanel Name="hpSearch" />
  <TextEdit Name="txtSearch" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <CheckBox Name="IsPrint" />
  <Label Name="labIsPrint" />
  <Button Name="btnPrev" Text="上一级按钮单击事件处理" />
  <Button Name="btnNext" Text="单击下一级按钮的动作" />
  <Button Name="btnAdd" Text="增加一条基本信息" />
  <Button Name="btnOk" Text="关闭窗口" />
</Form>
