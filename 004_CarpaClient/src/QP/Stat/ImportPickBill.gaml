<Form>
  <HiddenField Name="SelectedItems" />
  <HiddenField Name="SelectedItems1" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="Pc" />
  <HiddenField Name="gridtype" />
  <HiddenField Name="sfullname" DataField="sfullname" />
  <HiddenField Name="kfullname" DataField="kfullname" />
  <HiddenField Name="UserConfig" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="citestate" DataField="citestate" />
  <Button Name="btnQuery" Text="doTypeChange" />
  <XWGrid Name="grid1">
    <MultiSelectColumn Name="__卍grid1卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <XWGrid Name="grid2">
    <MultiSelectColumn Name="__卍grid2卍multiSelectColumn1" />
    <XWSelectorColumn Name="__卍grid2卍xWSelectorColumn1" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="__button1" Text="CheckOrigBill" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
