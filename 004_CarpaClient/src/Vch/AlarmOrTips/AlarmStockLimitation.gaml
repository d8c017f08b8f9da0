<Form>
  <Label Name="Title" />
  <Label Name="Tip_1" />
  <Label Name="Tip_2" />
  <XWGrid Name="grid" />
  <OkButton Name="btnOk" />
  <CloseButton Name="btnClose" />
</Form>
