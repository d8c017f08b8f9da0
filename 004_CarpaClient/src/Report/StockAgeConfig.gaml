<Form>
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <Button Name="addbtn" Text="AddClick" />
  <Button Name="confirmbtn" Text="单击保存按钮" />
  <Button Name="deleted" Text="DeletedClick" />
</Form>
