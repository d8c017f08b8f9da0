<Form>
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
  <Button Name="__button1" Text="Both the order date range and the delivery date range must be complete and in order" />
  <XWGrid Name="grid">
    <Column DataField="total1" />
    <Column DataField="total2" />
  </XWGrid>
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
</Form>
