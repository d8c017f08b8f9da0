<Form>
  <TextEdit Name="userid" DataField="userid" />
  <TextEdit Name="username" DataField="username" />
  <Button Name="__button1" Text="Returns only the user id and name" />
</Form>
