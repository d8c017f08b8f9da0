<Form>
  <HiddenField Name="title" />
  <HiddenField Name="createdate" />
  <HiddenField Name="name" />
  <HiddenField Name="id" DataField="id" />
  <WebBrowser Name="wb" />
</Form>
