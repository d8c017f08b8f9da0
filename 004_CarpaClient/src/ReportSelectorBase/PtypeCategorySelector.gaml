<Form xmlns:cc="CarpaClient.Controls">
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <cc:TreeGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:TreeGrid>
  <Button Name="__button2" Text="doConfirm" />
  <Button Name="btnExpandCurrent" Text="doOpenCur" />
  <Button Name="btnExpandAll" Text="doOpenAll" />
</Form>
