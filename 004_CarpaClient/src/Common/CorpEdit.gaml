<Form>
  <ImageViewer Name="imglist" />
  <Button Name="btnUpImg" Text="doUpImg" />
  <Button Name="btnDelImg" Text="doDelImg" />
  <Label Name="lblstartdate" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
