<Form>
  <DropDownEdit Name="LockState" />
  <XWGrid Name="ordergrid">
    <MultiSelectColumn Name="__卍ordergrid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="lockgrid">
    <MultiSelectColumn Name="__卍lockgrid卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍lockgrid卍xWNumberColumn1" />
    <Column DataField="goodscostprice" />
  </XWGrid>
  <Button Name="Lock" Text="锁库事件" />
  <Button Name="Clear" Text="DoClear" />
  <CloseButton Name="btnClose" />
</Form>
