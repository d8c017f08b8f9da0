<Form>
  <TextEdit Name="Filter" DataField="Filter" />
  <Button Name="__button1" Text="搜索" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="Empty parts from leading or repeated commas are skipped when building the list" />
</Form>
