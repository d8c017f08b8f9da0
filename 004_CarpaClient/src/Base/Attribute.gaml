<Form>
  <HiddenField Name="parid" />
  <DropDownEdit Name="AssistType" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDel" Text="doDelete" />
</Form>
