<Form>
  <HiddenField Name="parid" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <ReportAction Name="acReport" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDelete" />
  <Button Name="btnOrder" Text="doSaveOrder" />
  <Button Name="btnUp" Text="上移" />
  <Button Name="btnDown" Text="下移" />
</Form>
