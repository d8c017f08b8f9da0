<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doSelect" />
  <CloseButton Name="btnClose" />
</Form>
