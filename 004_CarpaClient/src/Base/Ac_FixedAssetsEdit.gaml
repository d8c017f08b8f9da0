<Form>
  <HiddenField Name="nid" DataField="nid" />
  <HiddenField Name="edittype" />
  <HiddenField Name="version" />
  <HiddenField Name="parid" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" />
  <HPanel Name="hpanel" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
  </XWGrid>
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="点确定时" />
</Form>
