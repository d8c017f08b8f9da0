<Form>
  <XWGrid Name="grid" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnOK" Text="doOK" />
</Form>
