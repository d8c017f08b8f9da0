<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <XWGrid Name="grid" />
  <Button Name="btnConfirm" Text="Builds one gift line per selected promotion row and returns them to the bill with a" />
</Form>
