<Form>
  <XWGrid Name="grid" />
  <CloseButton Name="btnClose" />
</Form>
