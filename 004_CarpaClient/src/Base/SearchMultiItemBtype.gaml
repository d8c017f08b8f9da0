<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <TextEdit Name="Filter" DataField="Filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doYes" />
</Form>
