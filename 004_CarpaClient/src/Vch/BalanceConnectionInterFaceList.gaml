<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="Grid" />
  <Button Name="Search" Text="doSearch" />
  <Button Name="CopyAdd" Text="doCopyAdd" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="Modify" Text="doModify" />
  <Button Name="Delete" Text="doDelete" />
</Form>
