<Form>
  <HiddenField Name="SelectList" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="A new filter starts from no carried-over picks" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAll" Text='Returns one synthetic root row that stands for "all levels" instead of a list of real' />
  <Button Name="__button2" Text="doConfirm" />
</Form>
