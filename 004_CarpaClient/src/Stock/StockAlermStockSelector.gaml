<Form>
  <HiddenField Name="sysInputCount" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="确定" />
  <Button Name="__button2" Text="全选" />
</Form>
