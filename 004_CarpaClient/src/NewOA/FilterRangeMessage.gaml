<Form>
  <TextEdit Name="userid" DataField="userid" />
  <TextEdit Name="username" DataField="username" />
  <TextEdit Name="content" DataField="content" />
  <Button Name="__button1" Text="ReturnRowData must be set before DoOk" />
</Form>
