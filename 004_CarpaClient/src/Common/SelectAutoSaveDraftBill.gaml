<Form>
  <HiddenField Name="billtype" DataField="billtype" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <Button Name="btnQuery" Text="查询自动保存单据" />
  <XWGrid Name="grid" />
  <Button Name="btnDel" Text="删除自动保存单据" />
  <Button Name="btnConfirm" Text="自动保存单据选择--确定" />
</Form>
