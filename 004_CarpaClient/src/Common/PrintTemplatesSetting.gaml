<Form>
  <XWGrid Name="grid" />
  <FileUpload Name="fileUpload" />
  <FileEdit Name="fileUpEdit" />
  <Button Name="btnOk" Text="The result codes are checked in order" />
  <Button Name="__button1" Text="downloadClick" />
  <Button Name="delete" Text="delete" />
</Form>
