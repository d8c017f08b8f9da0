<Form>
  <DropDownEdit Name="stypeseleced" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Label Name="lab1" />
  <Label Name="lab2" />
  <Button Name="btnOk" Text="保存" />
  <Button Name="btnatypesave" Text="维护会计科目" />
  <Button Name="btnHaveAll" Text="授予所有权限范围" />
  <CloseButton Name="__closeButton1" Text="关闭" />
</Form>
