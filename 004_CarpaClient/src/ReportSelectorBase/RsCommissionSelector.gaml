<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="search" Text="进行过滤查询所有数据" />
  <XWGrid Name="grid" />
  <Button Name="btn" Text="doConfirm" />
</Form>
