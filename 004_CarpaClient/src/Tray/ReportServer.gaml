<Form>
  <Label Name="dbLabel" />
  <XWGrid Name="grid">
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
  </XWGrid>
  <Button Name="AddServer" Text="添加服务器操作" />
</Form>
