<Form>
  <XWGrid Name="grid" />
  <Button Name="btnShow" Text="Showing the bill for a row only displays a message" />
</Form>
