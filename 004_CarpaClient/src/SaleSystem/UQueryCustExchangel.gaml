<Form>
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="PType" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="grid" />
</Form>
