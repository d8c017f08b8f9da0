<Form>
  <XWGrid Name="grid" />
  <OkButton Name="btnOk" />
</Form>
