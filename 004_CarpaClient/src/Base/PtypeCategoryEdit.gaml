<Form>
  <HiddenField Name="optype" DataField="optype" />
  <HiddenField Name="OldName" />
  <HiddenField Name="typeid" />
  <TabPage Name="infoName" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <XWSelectorEdit Name="selectptypecategory" />
  <MemoEdit Name="Comment" />
  <Button Name="SaveBtn" Text="doSave" />
</Form>
