<Form>
  <HiddenField Name="mailcontent" />
  <HiddenField Name="mailtype" DataField="mailtype" />
  <HiddenField Name="upFileId" />
  <SelectorEdit Name="ReceiverName" />
  <TextEdit Name="title" />
  <MemoEdit Name="content" />
  <FileUpload Name="fileUpload" />
  <HPanel Name="upHp" />
  <FileEdit Name="upEdit" />
  <Button Name="__button1" Text="doUpFile" />
  <HPanel Name="viewHp" />
  <TextLabel Name="fileName" />
  <Label Name="delfile" />
  <Button Name="__button2" Text="doSend" />
</Form>
