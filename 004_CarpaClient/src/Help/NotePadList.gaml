<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearch" Text="DoSearch" />
  <Button Name="btnAdd" Text="DoAdd" />
  <Button Name="btnMod" Text="DoMod" />
  <Button Name="btnDel" Text="DoDel" />
  <Button Name="btnAddKey" Text="AddKey" />
  <Button Name="btnDeleteKey" Text="DeleteKey" />
  <Button Name="schedulerbtn" Text="查看日程" />
</Form>
