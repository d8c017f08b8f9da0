<Form>
  <HiddenField Name="parid" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <Button Name="btnEdit" Text="doEdit" />
</Form>
