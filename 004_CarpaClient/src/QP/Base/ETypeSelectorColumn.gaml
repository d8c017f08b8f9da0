<Form>
  <TextEdit Name="filter" DataField="filter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="The previous and next buttons are shown only without a filter" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
