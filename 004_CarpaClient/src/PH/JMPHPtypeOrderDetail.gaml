<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <DropDownEdit Name="FilterVCH" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="Both the entry-date range and the delivery-date range must be set and ordered before a" />
  <dc:DressGrid Name="grid">
    <Column DataField="dhqty" />
    <Column DataField="dhtotal" />
    <Column DataField="wcqty" />
    <Column DataField="wwcqty" />
    <Column DataField="complete" />
    <Column DataField="a" />
    <Column DataField="b" />
    <Column DataField="c" />
    <Column DataField="bdhqty" />
    <Column DataField="bdhtotal" />
    <Column DataField="bwcqty" />
    <Column DataField="bwwcqty" />
    <Column DataField="bcomplete" />
    <Column DataField="d" />
    <Column DataField="e" />
    <Column DataField="f" />
  </dc:DressGrid>
  <Button Name="__button2" Text="ShowBCtypeOrder" />
</Form>
