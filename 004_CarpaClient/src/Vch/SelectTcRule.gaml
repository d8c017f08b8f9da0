<Form>
  <XWGrid Name="Grid" />
  <Button Name="DoConfirm" Text="doConfirm" />
</Form>
