<Form>
  <XWGrid Name="grid" />
  <Button Name="modify" Text="DoModify" />
  <Button Name="delete" Text="Deleting asks for confirmation first" />
</Form>
