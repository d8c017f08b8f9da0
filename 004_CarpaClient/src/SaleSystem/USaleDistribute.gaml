<Form>
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <XWGrid Name="grid" />
</Form>
