<Form xmlns:cc="CarpaClient.Controls">
  <cc:FXGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:FXGrid>
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
