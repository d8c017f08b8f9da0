<Form>
  <XWGrid Name="grid" />
  <Button Name="btnPicture" Text="doPicture" />
</Form>
