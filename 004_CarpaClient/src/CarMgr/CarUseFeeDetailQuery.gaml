<Form>
  <Label Name="Date" />
  <XWGrid Name="grid" />
  <Button Name="btnOriginal" Text="doShowBill" />
</Form>
