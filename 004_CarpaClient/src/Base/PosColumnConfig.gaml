<Form>
  <DropDownEdit Name="SetType" />
  <XWGrid Name="gridColumnConfig" />
  <Button Name="Default" Text="doDefault" />
  <Button Name="btnOk" Text="doOk" />
</Form>
