<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="DoSelecter" />
  <Button Name="__button2" Text="DoUploadProducet" />
</Form>
