<Form>
  <XWGrid Name="grid" />
  <MemoEdit Name="message" />
  <Button Name="__button1" Text="doSendInvite" />
</Form>
