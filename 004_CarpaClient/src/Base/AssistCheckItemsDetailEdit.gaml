<Form>
  <HiddenField Name="Ascids" />
  <HiddenField Name="TypeID" />
  <HiddenField Name="ParId" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <TextEdit Name="AssistCheckItem" />
  <MemoEdit Name="Comment" />
  <Button Name="btnOK" Text="doSave" />
</Form>
