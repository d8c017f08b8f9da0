<Form>
  <DropDownEdit Name="database" />
  <Button Name="okBtn" Text="An empty choice and one the server does not know get the same message as on the login" />
</Form>
