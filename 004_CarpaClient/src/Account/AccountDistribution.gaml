<Form>
  <XWGrid Name="gridStype" />
  <RadioButtonList Name="rdb_ATypeShow" />
  <XWGrid Name="gridAccount">
    <MultiSelectColumn Name="__卍gridAccount卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnCancelDist" Text="OnCancelDist" />
  <Button Name="btnDistribute" Text="OnDistribute" />
</Form>
