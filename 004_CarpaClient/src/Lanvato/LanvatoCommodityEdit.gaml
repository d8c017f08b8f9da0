<Form>
  <HiddenField Name="ntype" />
  <HiddenField Name="OldName" />
  <HiddenField Name="typeid" />
  <TabPage Name="infoName" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <XWSelectorEdit Name="selectptypelanvato" />
  <MemoEdit Name="Comment" />
  <Button Name="btnOk" Text="doSave" />
</Form>
