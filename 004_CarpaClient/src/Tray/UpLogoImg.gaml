<Form>
  <Image Name="logobg" />
  <Image Name="khlogo" />
  <ImageViewer Name="imglist" />
  <FileUpload Name="fileUpload" />
  <NumberEdit Name="posisionleft" />
  <NumberEdit Name="posisiontop" />
  <NumberEdit Name="withsize" />
  <NumberEdit Name="hightsize" />
  <TextEdit Name="imgusername" />
  <FileEdit Name="logoimg" />
  <Button Name="btnOk" Text="doConfirm" />
  <Button Name="btnDel" Text="doDel" />
  <Button Name="btnConfirm" Text="doOk" />
  <Image Name="img" />
</Form>
