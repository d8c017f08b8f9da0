<Form>
  <FileUpload Name="fileUpload1" />
  <FileEdit Name="fileImg1" />
  <TextEdit Name="bannerurl1" />
  <FileEdit Name="fileImg2" />
  <TextEdit Name="bannerurl2" />
  <FileEdit Name="fileImg3" />
  <TextEdit Name="bannerurl3" />
  <FileEdit Name="fileImg4" />
  <TextEdit Name="bannerurl4" />
  <FileEdit Name="fileImg5" />
  <TextEdit Name="bannerurl5" />
  <Button Name="doConfirm" Text="doConfirm" />
</Form>
