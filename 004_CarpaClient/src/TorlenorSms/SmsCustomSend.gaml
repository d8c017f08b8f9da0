<Form>
  <MemoEdit Name="content" />
  <Button Name="btnOk" Text="Sends one message text to the phone list passed in by the opening page" />
</Form>
