<Form>
  <XWGrid Name="Grid">
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </XWGrid>
  <VPanel Name="UpPanel" />
  <FileUpload Name="fileUpload" />
  <FileEdit Name="fileUpEdit" />
  <Button Name="btnOk" Text="上传按钮" />
  <HiddenField Name="billnumberid" />
  <HiddenField Name="billtype" />
  <HiddenField Name="billindextype" />
  <HiddenField Name="billguid" />
  <Button Name="btnDown" Text="下载" />
  <Button Name="btnLog" Text="下载日志按钮" />
  <Button Name="closebtn" Text="关闭上传" />
</Form>
