<Form>
  <TextEdit Name="fullname" />
  <TextEdit Name="comment" DataField="comment" />
  <Button Name="btnOk" Text="An empty typename is rejected by CheckError before anything is sent" />
</Form>
