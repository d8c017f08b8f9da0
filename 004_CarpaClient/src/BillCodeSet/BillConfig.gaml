<Form>
  <TreeView Name="tree" />
  <XWGrid Name="grid" />
  <RadioButtonList Name="DefDisplayMode" />
  <Button Name="bt_ShowHidden" Text="ShowHidden" />
  <Button Name="bt_Remember" Text="RememberColumn" />
  <Button Name="bt_ModifyColName" Text="ModifyColName" />
  <Button Name="bt_ModifyID" Text="ModifyID" />
  <Button Name="bt_SelectCustField" Text="SelectCustField" />
  <HiddenField Name="SelectId" />
  <HiddenField Name="SelectName" />
</Form>
