<Form>
  <HiddenField Name="disporder" DataField="disporder" />
  <HiddenField Name="Version" />
  <Label Name="WebIsSpeLb" />
  <TextEdit Name="dbName" />
  <TextEdit Name="ZTCode" />
  <TextEdit Name="ZTName" />
  <TextEdit Name="edFile" />
  <Button Name="btnedFolder" Text="选择账套备份文件" />
  <TextEdit Name="bedFolder" />
  <Button Name="btnbedFolder" Text="选择存储位置" />
  <Button Name="__button1" Text="添加" />
</Form>
