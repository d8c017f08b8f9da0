<Form>
  <FileUpload Name="fileUpload" />
  <XWSelectorEdit Name="rsOtype" />
  <TextEdit Name="filter" />
  <FileEdit Name="File1" />
  <HiddenField Name="hdIsCheck" />
  <Button Name="btnCheck" Text="预校验" />
  <Button Name="btnOk" Text="导入盘点" />
  <CloseButton Name="btnClose" />
</Form>
