<Form>
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="The OK button only closes the page and saves nothing" />
</Form>
