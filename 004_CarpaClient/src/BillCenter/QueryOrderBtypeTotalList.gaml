<Form>
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="otypeParentId5" />
  <HiddenField Name="otypeParentId6" />
  <HiddenField Name="otypeParentId7" />
  <HiddenField Name="otypeParentId8" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="Tostartdate" />
  <DateEdit Name="Toenddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sVtype" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <XWSelectorEdit Name="sOtype5" />
  <XWSelectorEdit Name="sOtype6" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <Button Name="__button1" Text="Both the order date range and the delivery date range must be filled" />
  <XWGrid Name="grid">
    <Column DataField="total1" />
    <Column DataField="total2" />
  </XWGrid>
</Form>
