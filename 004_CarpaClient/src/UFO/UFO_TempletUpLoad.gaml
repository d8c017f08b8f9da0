<Form>
  <HiddenField Name="id" DataField="id" />
  <FileUpload Name="fileUpload" />
  <FileEdit Name="FilePath" />
  <Button Name="btnOk" Text="Uploads the chosen file first" />
</Form>
