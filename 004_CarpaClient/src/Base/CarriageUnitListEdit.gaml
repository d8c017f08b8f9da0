<Form>
  <TabPage Name="infoName" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="content" />
  <Button Name="btnOk" Text="doSave" />
</Form>
