<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="phid" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowPtypeOrder" />
</Form>
