<Form>
  <HiddenField Name="QuestionId" />
  <MemoEdit Name="lbContents" />
  <MemoEdit Name="txtReply" />
  <Button Name="btnReply" Text="btnReplyClick" />
  <CloseButton Name="closebtn" />
</Form>
