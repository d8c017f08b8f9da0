<Form>
  <Label Name="Tip" />
  <XWGrid Name="grid" />
  <Label Name="Tip1" />
  <OkButton Name="btnOk" />
  <CloseButton Name="btnClose" />
</Form>
