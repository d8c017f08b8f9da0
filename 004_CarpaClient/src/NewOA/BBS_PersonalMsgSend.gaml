<Form>
  <HiddenField Name="msgtype" />
  <HiddenField Name="msgcontent" />
  <SelectorEdit Name="ReceiverName" />
  <MemoEdit Name="msgValue" />
  <Button Name="__button1" Text="发送消息" />
  <Button Name="__button2" Text="重写消息" />
</Form>
