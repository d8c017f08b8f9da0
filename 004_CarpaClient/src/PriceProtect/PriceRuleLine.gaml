<Form>
  <TextLabel Name="stype" DataField="stype" />
  <CheckBox Name="selall" Text="全选选中行" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <Button Name="Search" Text="检索按钮" />
  <Button Name="LoadAuditBill" Text="查看取价规则过程" />
  <Button Name="Modyfiy" Text="修改取价规则" />
  <Button Name="Deleted" Text="删除取价规则" />
  <Button Name="Valaid" Text="批量审核" />
  <Button Name="FValaid" Text="doReValaid" />
  <Button Name="Stop" Text="批量作废" />
  <Button Name="DeleteStop" Text="批量删除已作废" />
</Form>
