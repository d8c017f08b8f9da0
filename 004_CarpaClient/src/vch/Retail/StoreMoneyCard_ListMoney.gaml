<Form>
  <XWGrid Name="Grid">
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
    <Column DataField="__rowDelete" />
  </XWGrid>
</Form>
