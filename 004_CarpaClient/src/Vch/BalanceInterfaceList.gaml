<Form>
  <Label Name="lbl" />
  <XWGrid Name="grid">
    <Column DataField="templename" />
    <Column DataField="templetime" />
    <Column DataField="templeuser" />
    <Column DataField="filename" />
    <Column DataField="filesize" />
    <Column DataField="username" />
    <Column DataField="createtime" />
  </XWGrid>
  <HPanel Name="hpBtn" />
  <Button Name="btnConfig" Text="接口设置" />
  <Button Name="btnUpdate" Text="修改模板配置" />
  <Button Name="btnTemple" Text="电子秤模板配置" />
  <Button Name="btnCreate" Text="生成账面接口文件" />
  <Button Name="btnDown" Text="下发账面接口" />
  <Button Name="btnDelete" Text="删除账面文档" />
  <CancelButton Name="btnCancel" />
</Form>
