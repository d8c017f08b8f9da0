<Form>
  <FileUpload Name="fileUpload" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
