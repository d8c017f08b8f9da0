<Form>
  <Label Name="SerialCount" />
  <XWGrid Name="Grid" />
  <Button Name="DoConfirm" Text="doConfirm" />
</Form>
