<Form>
  <XWSelectorEdit Name="Branch" />
  <XWGrid Name="grid" />
  <Button Name="btnMx" Text="doShowMx" />
</Form>
