<Form>
  <Label Name="Name" />
  <PageControl Name="List" />
  <TabPage Name="UserList" />
  <XWGrid Name="Grid" />
</Form>
