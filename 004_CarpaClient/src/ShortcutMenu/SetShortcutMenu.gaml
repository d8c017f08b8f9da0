<Form>
  <TreeView Name="tree" />
  <ImageButton Name="toRight" />
  <ImageButton Name="toLeft" />
  <ImageButton Name="toUp" />
  <ImageButton Name="toDown" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Clear" />
  <Button Name="__button2" Text="DoOk" />
</Form>
