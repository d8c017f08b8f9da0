<Form>
  <XWGrid Name="Grid" />
  <CloseButton Name="btnClose" />
</Form>
