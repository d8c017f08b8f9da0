<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="DoSave" />
  <CloseButton Name="btnClose" />
</Form>
