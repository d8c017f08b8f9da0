<Form>
  <XWSelectorEdit Name="Branch" />
  <TextEdit Name="posNumber" />
  <TextEdit Name="posName" />
  <XWSelectorEdit Name="employeeAdministrator" />
  <Button Name="__button1" Text="doShowData" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnEditPwd" Text="doEditPwd" />
</Form>
