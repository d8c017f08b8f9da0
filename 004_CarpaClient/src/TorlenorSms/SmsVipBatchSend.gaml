<Form>
  <HiddenField Name="smsid" DataField="smsid" />
  <SelectorEdit Name="tempcode" DataField="tempcode" />
  <TextEdit Name="tempname" DataField="tempname" />
  <MemoEdit Name="content" />
  <Button Name="btnOk" Text="Sends the chosen template to the phone numbers and member card IDs from page parameters" />
</Form>
