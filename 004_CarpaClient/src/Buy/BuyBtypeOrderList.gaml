<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="Both the entry date range and the delivery date range must be set and in order before" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="Passes the whole selected row as the page parameters of the product order screen" />
</Form>
