<Form>
  <FileUpload Name="fileUpload" />
  <FileEdit Name="File1" />
  <Button Name="btnOk" Text="doFileUpload" />
  <XWGrid Name="grid" />
</Form>
