<Form xmlns:dc="CarpaClient.Controls">
  <Label Name="path" />
  <dc:DressGrid Name="grid" />
</Form>
