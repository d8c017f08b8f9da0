<Form>
  <TreeView Name="tree" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
