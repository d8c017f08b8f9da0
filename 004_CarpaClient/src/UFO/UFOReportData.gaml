<Form>
  <Label Name="lblTitle" />
  <TreeView Name="tree" />
  <Button Name="__button1" Text="doReLoad" />
  <XWGrid Name="grid">
    <Column DataField="stypename" />
  </XWGrid>
  <Button Name="btnQuery" Text="Looks up a template by the trimmed text of the selected node and opens the input page" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnShare" Text="Toggles the share state" />
  <Button Name="btnQxShare" Text="Toggles the share state" />
  <Button Name="btnOpen" Text="Opens the selected report in an MDI window" />
</Form>
