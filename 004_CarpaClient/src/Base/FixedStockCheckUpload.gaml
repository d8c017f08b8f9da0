<Form>
  <FileUpload Name="fileUpload" />
  <HiddenField Name="hfStypeid" />
  <FileEdit Name="File1" />
  <Button Name="btnUpload" Text="doFileUpload" />
  <HiddenField Name="data" />
</Form>
