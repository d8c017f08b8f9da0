<Form>
  <Label Name="repName" />
  <XWGrid Name="grid" />
  <OkButton Name="okBtn" />
  <Button Name="btnDel" Text="Deletes the selected saved query scheme by its id" />
</Form>
