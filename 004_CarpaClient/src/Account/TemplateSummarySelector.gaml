<Form>
  <HiddenField Name="filedidlist" />
  <RadioButton Name="byselect" Text="dotypechange" />
  <RadioButton Name="byseft" Text="dotypechange" />
  <XWGrid Name="selectgrid">
    <MultiSelectColumn Name="__卍selectgrid卍multiSelectColumn1" />
  </XWGrid>
  <TextEdit Name="context" DataField="context" />
  <Button Name="__button1" Text="doselectok" />
</Form>
