<Form>
  <TextEdit Name="filter" DataField="filter" />
  <CheckBox Name="IsZero" Text="doShowCargoZero" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnAdd" Text="Adds a cargo space to the warehouse and queries again when its page closes" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
