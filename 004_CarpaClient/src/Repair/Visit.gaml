<Form>
  <HiddenField Name="billnumberid" DataField="billnumberid" />
  <TextEdit Name="billCode" />
  <DateEdit Name="billDate" />
  <FileUpload Name="fileUpload" />
  <HPanel Name="upHp" />
  <Button Name="__button1" Text="上传附件按钮" />
  <Label Name="sm" />
  <HPanel Name="viewHp" />
  <TextLabel Name="fileName" />
  <TextLabel Name="fileSize" />
  <Label Name="openfile" />
  <Label Name="downfile" />
  <Label Name="delfile" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
