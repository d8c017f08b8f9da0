<Form>
  <FileUpload Name="fileUpload" />
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="style" DataField="style" />
  <HiddenField Name="imgrandom" />
  <HiddenField Name="billnumberid" />
  <HiddenField Name="billtype" />
  <HiddenField Name="imagelist0" />
  <TextEdit Name="imgusername" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
