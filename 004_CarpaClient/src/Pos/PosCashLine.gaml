<Form>
  <DateEdit Name="startdate" />
  <TextEdit Name="startTime" DataField="startTime" />
  <DateEdit Name="enddate" />
  <TextEdit Name="endTime" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sEtypeCash" />
  <XWSelectorEdit Name="sEtypeSale" />
  <DropDownEdit Name="billState" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
</Form>
