<Form>
  <Label Name="repLabel" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="批量审核" />
  <Button Name="__button3" Text="拒绝" />
  <Button Name="__button4" Text="反审核" />
</Form>
