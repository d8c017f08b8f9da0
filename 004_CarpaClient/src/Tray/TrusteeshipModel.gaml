<Form>
  <DataGrid Name="VirtualDirectoryGrid" />
  <DataGrid Name="gridata" />
  <TextEdit Name="DogNumber" />
  <TextEdit Name="PollCode" />
  <TextEdit Name="RegisterName" />
  <HiddenField Name="hdCurrentDirectory" />
</Form>
