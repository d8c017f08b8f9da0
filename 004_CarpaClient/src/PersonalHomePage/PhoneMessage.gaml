<Form>
  <VPanel Name="sendMsgPannel" />
  <TextEdit Name="telList" />
  <MemoEdit Name="msgContext" />
  <Button Name="sendMsg" Text="doSendmessage" />
</Form>
