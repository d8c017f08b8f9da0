<Form>
  <TabPage Name="infoName" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="content" />
  <Button Name="btnOk" Text="保存数据" />
</Form>
