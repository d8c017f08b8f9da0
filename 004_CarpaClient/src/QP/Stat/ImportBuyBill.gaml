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
  <XWSelectorEdit Name="Employee" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DropDownEdit Name="billtype" DataField="billtype" />
  <DropDownEdit Name="citestate" DataField="citestate" />
  <XWSelectorEdit Name="BSelector" />
  <XWSelectorEdit Name="Denominated" />
  <Button Name="btnQuery" Text="Changing the bill type clears the chosen ids" />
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
  <Button Name="__button1" Text="Opens the selected source bill only after the user's view right for its type and status" />
  <Button Name="__button2" Text="Passes the chosen detail lines" />
</Form>
