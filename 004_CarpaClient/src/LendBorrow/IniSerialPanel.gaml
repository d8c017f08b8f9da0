<Form>
  <Hotkey Name="__hotkey1" />
  <TextLabel Name="SerialPfullname" />
  <Label Name="SerialCount" />
  <XWGrid Name="SerialGrid">
    <Column DataField="delete" />
  </XWGrid>
  <Button Name="MultInputSerial" Text="DoMultAddSerial" />
  <Button Name="DeletAllSerial" Text="DoDeleteAllSerials" />
  <DropDownEdit Name="ddlRate" />
  <NumberEdit Name="nqty" DataField="nqty" />
  <DataGrid Name="grid">
    <Column DataField="sqty" />
  </DataGrid>
</Form>
