<Form>
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn2" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn3" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn4" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn5" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn6" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn7" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn8" />
  </XWGrid>
  <Button Name="btnSinglePersonal" Text="个人栏目权限设置" />
  <Button Name="btnSearchEm" Text="选择员工" />
  <Button Name="btnSearchDe" Text="选择部门" />
  <Button Name="btnTemplateList" Text="模板列表" />
  <Button Name="btnSelectOK" Text="保存" />
</Form>
