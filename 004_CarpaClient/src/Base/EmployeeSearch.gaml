<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <HiddenField Name="mode" />
  <HiddenField Name="type" />
  <HiddenField Name="jmtype" />
  <XWSelectorEdit Name="Branch" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="__button1" Text="doConfirm" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDelete" />
</Form>
