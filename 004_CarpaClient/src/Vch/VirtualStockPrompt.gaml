<Form>
  <XWGrid Name="grid" />
  <OkButton Name="btnOk" />
  <CloseButton Name="btnClose" />
</Form>
