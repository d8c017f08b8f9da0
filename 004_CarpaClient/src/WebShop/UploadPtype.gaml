<Form>
  <XWSelectorEdit Name="sPtype" />
  <Button Name="Search" Text="btnSearchClick" />
  <XWGrid Name="Grid">
    <MultiSelectColumn Name="__卍Grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="Select-all ignores the twenty-row cap enforced in selChange" />
  <Button Name="__button2" Text="DeSelectedAll" />
  <Button Name="btnUpdate" Text="Sends the currently selected rows as they stand" />
</Form>
