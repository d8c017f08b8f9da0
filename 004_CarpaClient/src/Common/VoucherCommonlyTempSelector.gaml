<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSelect" Text="doSelector" />
  <Button Name="btnSearch" Text="doSearchFilter" />
</Form>
