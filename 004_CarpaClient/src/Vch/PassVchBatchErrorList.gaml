<Form>
  <XWGrid Name="grid" />
  <Button Name="btnConfirm" Text="Confirm handler" />
</Form>
