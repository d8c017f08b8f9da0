<Form>
  <HiddenField Name="typeId" />
  <HiddenField Name="nameList" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnMx" Text="确定" />
</Form>
