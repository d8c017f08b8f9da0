<Form xmlns:cc="CarpaClient.Controls">
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="A non-empty filter returns a flat list" />
  <cc:TreeGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:TreeGrid>
  <Button Name="__button2" Text="doConfirm" />
  <Button Name="btnExpandCurrent" Text="Asks the pager to expand one level under the selected row" />
  <Button Name="btnExpandAll" Text="Like doOpenCur" />
</Form>
