<Form>
  <HiddenField Name="QuestionId" />
  <MemoEdit Name="lbContents" />
  <MemoEdit Name="txtReply" />
  <Button Name="btnReply" Text="btnReplyClick" />
  <VPanel Name="vpCostom" />
  <Button Name="btnOk" />
  <CloseButton Name="closebtn" />
</Form>
