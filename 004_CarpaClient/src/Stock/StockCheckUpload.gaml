<Form>
  <FileUpload Name="fileUpload" />
  <HiddenField Name="hfUserId" />
  <FileEdit Name="File1" />
  <Button Name="btnUpload" Text="上传文件" />
  <MemoEdit Name="mo" />
</Form>
