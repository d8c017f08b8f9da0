<Form>
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="result" />
  <Button Name="btnInsert" Text="doInsert" />
</Form>
