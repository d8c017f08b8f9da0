<Form>
  <XWGrid Name="grid">
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn5" />
  </XWGrid>
  <Button Name="btnSave" Text="doSave" />
  <Button Name="btnDel" Text="doDel" />
</Form>
