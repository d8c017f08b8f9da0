<Form>
  <HPanel Name="BranchGroup" />
  <Button Name="__button1" Text="doConfirm" />
  <XWGrid Name="grid" />
  <Button Name="btnEdit" Text="doEdit" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
