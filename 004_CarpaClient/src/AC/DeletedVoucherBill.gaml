<Form>
  <HiddenField Name="StypeID" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="selected" />
  </XWGrid>
  <Button Name="btnFilter" Text="‘已删除凭证’查询" />
  <Button Name="btnRefresh" Text="‘刷新’-&gt;待删除凭证显示" />
  <Button Name="btnDeleted" Text="‘删除’-》待删除凭证删除" />
  <Button Name="btnDeletedAll" Text="‘全部删除’-》待删除凭证全部删除" />
</Form>
