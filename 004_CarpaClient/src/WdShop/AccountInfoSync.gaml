<Form>
  <Label Name="typePath" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnSync" Text="执行" />
  <Button Name="btnDelete" Text="执行" />
</Form>
