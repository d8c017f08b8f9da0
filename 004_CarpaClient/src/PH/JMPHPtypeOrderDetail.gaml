<Form>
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
  <Button Name="__button2" Text="ShowBCtypeOrder" />
</Form>
