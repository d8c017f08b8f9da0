<Form>
  <HiddenField Name="Unitsid" />
  <HiddenField Name="optype" DataField="optype" />
  <HiddenField Name="OldName" />
  <TabPage Name="infoName" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <MemoEdit Name="Comment" />
  <Button Name="SaveBtn" Text="doSave" />
</Form>
