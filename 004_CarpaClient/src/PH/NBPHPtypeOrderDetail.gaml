<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <CheckBox Name="DressGridShowTotal" Text="表格显示总计" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="phid" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="doStat" />
  <dc:DressGrid Name="grid" />
  <Button Name="__button2" Text="ShowBCtypeOrder" />
</Form>
