<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearchEm" Text="Narrows the rights list to one employee and clears the department key" />
  <Button Name="btnSearchDe" Text="Narrows the list by department" />
  <Button Name="btnSelectOK" Text="Sends every row in the grid" />
</Form>
