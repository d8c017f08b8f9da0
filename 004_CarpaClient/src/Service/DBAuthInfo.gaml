<Form>
  <TextEdit Name="DBUserName" />
  <TextEdit Name="DBPWD" />
  <Button Name="__button1" Text="btnConn" />
</Form>
