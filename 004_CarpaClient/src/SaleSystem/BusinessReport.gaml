<Form>
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
